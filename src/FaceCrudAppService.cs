/*
 * Shared data path for the face app services. Inputs are mapped to entities, saved through
 * FaceDbContext and mapped back to DTOs, and the list helper runs any composed query once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.ObjectMapping;
using Zalvotia.Ics.Face.EntityFrameworkCore;

namespace Zalvotia.Ics.Face;

/// <summary>
/// Entity stored in FaceDbContext; the key is generated when the entity is added.
/// </summary>
public abstract class FaceEntity
{
    public Guid Id { get; set; }
}

/// <summary>
/// Create, get, update and list for one entity, mapped to and from its DTOs. An unknown id gets null.
/// </summary>
public abstract class FaceCrudAppService<TEntity, TDto, TCreateInput, TUpdateInput> where TEntity : FaceEntity
{
    protected FaceDbContext DbContext { get; }
    protected IObjectMapper ObjectMapper { get; }
    protected DbSet<TEntity> Entities => DbContext.Set<TEntity>();

    protected FaceCrudAppService(FaceDbContext dbContext, IObjectMapper objectMapper)
    {
        DbContext = dbContext;
        ObjectMapper = objectMapper;
    }

    public virtual async Task<TDto> CreateAsync(TCreateInput input)
    {
        var entity = ObjectMapper.Map<TCreateInput, TEntity>(input);
        Entities.Add(entity);
        await DbContext.SaveChangesAsync();
        // Mapping happens after SaveChangesAsync, so a failed save throws before any DTO is built.
        // The Id in the DTO is the one set when the entity was added.
        return ObjectMapper.Map<TEntity, TDto>(entity);
    }

    public virtual async Task<TDto> GetAsync(Guid id)
    {
        // FindAsync looks among the entities this context already tracks before it queries. An
        // unknown id yields null, which maps to a null DTO.
        return ObjectMapper.Map<TEntity, TDto>(await Entities.FindAsync(id));
    }

    public virtual async Task<TDto> UpdateAsync(Guid id, TUpdateInput input)
    {
        // The input is mapped onto the tracked entity in place, so the change tracker sees the new
        // values and SaveChangesAsync writes them.
        var entity = ObjectMapper.Map(input, await Entities.FindAsync(id));
        await DbContext.SaveChangesAsync();
        return ObjectMapper.Map<TEntity, TDto>(entity);
    }

    public virtual async Task<ListResultDto<TDto>> GetAllListAsync()
    {
        return await ToListResultAsync(Entities);
    }

    protected async Task<ListResultDto<TDto>> ToListResultAsync(IQueryable<TEntity> query)
    {
        // The query runs only here, so the Where filters that callers compose become part of one
        // database query.
        return new ListResultDto<TDto>(ObjectMapper.Map<List<TEntity>, List<TDto>>(await query.ToListAsync()));
    }
}
