/*
 * Stores face authorizations in FaceDbContext and serves them through FaceCrudAppService. Each
 * service inherits create, get, update and list-all from the base and adds a filtered list. The
 * filters are composed on one IQueryable, which runs as a single query when ToListResultAsync
 * awaits ToListAsync.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.ObjectMapping;
using Zalvotia.Ics.Face.Authorizations.Dtos;
using Zalvotia.Ics.Face.EntityFrameworkCore;
using Zalvotia.Ics.OrganizationUnit.Enums;

namespace Zalvotia.Ics.Face.Authorizations;

/// <summary>
/// An employee authorized for every device of a group, with the employee's details as entered.
/// </summary>
public class FaceClientGroupEmployeeAuthorization : FaceEntity
{
    public Guid EmployeeId { get; set; }
    public Guid GroupId { get; set; }
    public Guid DepartmentId { get; set; }
    public Guid TypeId { get; set; }
    public EmployeeGender Gender { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public string ImageUrl { get; set; }
    public string HeadImageUrl { get; set; }
    public string IdCard { get; set; }
    public string Phone { get; set; }
    public string CardNo { get; set; }
    public string SpecialNo { get; set; }
}

/// <summary>
/// An employee authorized for one device.
/// </summary>
public class FaceEmployeeAuthorization : FaceEntity
{
    /// <summary>
    /// Each create call adds one row, and nothing here stops the same EmployeeId and ClientId pair
    /// from being stored twice.
    /// </summary>
    public Guid EmployeeId { get; set; }
    public Guid ClientId { get; set; }
}

public interface IFaceClientGroupEmployeeAuthorizationAppService
{
    Task<FaceClientGroupEmployeeAuthorizationDto> CreateAsync(CreateFaceClientGroupEmployeeAuthorizationDto input);
    Task<FaceClientGroupEmployeeAuthorizationDto> GetAsync(Guid id);
    Task<FaceClientGroupEmployeeAuthorizationDto> UpdateAsync(Guid id, UpdateFaceClientGroupEmployeeAuthorizationDto input);

    /// <summary>
    /// The authorizations matching every given field; a null or empty field matches all.
    /// </summary>
    Task<ListResultDto<FaceClientGroupEmployeeAuthorizationDto>> GetListAsync(Guid? groupId, Guid? departmentId, Guid? typeId,
        EmployeeGender? gender, string name, string code);
}

public interface IFaceEmployeeAuthorizationAppService
{
    Task<FaceEmployeeAuthorizationDto> CreateAsync(CreateUpdateFaceEmployeeAuthorizationDto input);
    Task<ListResultDto<FaceEmployeeAuthorizationDto>> GetListAsync(Guid clientId);
}

/// <summary>
/// ITransientDependency makes each resolve a new instance, which works on whatever FaceDbContext
/// the container hands it.
/// </summary>
public class FaceClientGroupEmployeeAuthorizationAppService : FaceCrudAppService<FaceClientGroupEmployeeAuthorization, FaceClientGroupEmployeeAuthorizationDto,
    CreateFaceClientGroupEmployeeAuthorizationDto, UpdateFaceClientGroupEmployeeAuthorizationDto>, IFaceClientGroupEmployeeAuthorizationAppService, ITransientDependency
{
    public FaceClientGroupEmployeeAuthorizationAppService(FaceDbContext dbContext, IObjectMapper objectMapper) : base(dbContext, objectMapper)
    {
    }

    public Task<ListResultDto<FaceClientGroupEmployeeAuthorizationDto>> GetListAsync(Guid? groupId, Guid? departmentId, Guid? typeId,
        EmployeeGender? gender, string name, string code)
    {
        // AsQueryable only widens the DbSet to IQueryable, so that each filtered query below can
        // be assigned back to the same variable.
        var query = Entities.AsQueryable();
        // Every filter adds another Where to the same query, so the filters combine with AND. For
        // example, group G and gender Female return only G's female entries.
        if (groupId != null) query = query.Where(x => x.GroupId == groupId);
        if (departmentId != null) query = query.Where(x => x.DepartmentId == departmentId);
        if (typeId != null) query = query.Where(x => x.TypeId == typeId);
        if (gender != null) query = query.Where(x => x.Gender == gender);
        // Name and Code are matched as substrings, so a code filter of "01" also matches "1012".
        if (!string.IsNullOrEmpty(name)) query = query.Where(x => x.Name.Contains(name));
        if (!string.IsNullOrEmpty(code)) query = query.Where(x => x.Code.Contains(code));
        return ToListResultAsync(query);
    }
}

/// <summary>
/// The create type also serves as the update input, so the inherited UpdateAsync can rewrite both
/// EmployeeId and ClientId.
/// </summary>
public class FaceEmployeeAuthorizationAppService : FaceCrudAppService<FaceEmployeeAuthorization, FaceEmployeeAuthorizationDto,
    CreateUpdateFaceEmployeeAuthorizationDto, CreateUpdateFaceEmployeeAuthorizationDto>, IFaceEmployeeAuthorizationAppService, ITransientDependency
{
    public FaceEmployeeAuthorizationAppService(FaceDbContext dbContext, IObjectMapper objectMapper) : base(dbContext, objectMapper)
    {
    }

    public Task<ListResultDto<FaceEmployeeAuthorizationDto>> GetListAsync(Guid clientId)
    {
        // An unknown client id gives an empty list, not null, because ToListAsync returns no rows
        // and the mapper maps that to an empty list.
        return ToListResultAsync(Entities.Where(x => x.ClientId == clientId));
    }
}
