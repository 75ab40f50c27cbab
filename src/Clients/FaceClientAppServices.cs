/*
 * Defines the device-side entities (groups, devices, copies and attendance settings) and their app
 * services. All of them are built on FaceCrudAppService, so they share its DbContext and
 * ObjectMapper handling. Extra queries filter devices by module code, group or bind id, and the
 * attendance settings can be wiped in one statement.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.ObjectMapping;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.EntityFrameworkCore;
using Zalvotia.Ics.Face.Enums;

namespace Zalvotia.Ics.Face.Clients;

public class FaceClientGroup : FaceEntity
{
    public string Name { get; set; }
    public int Interval { get; set; }
    public string Remark { get; set; }
}

public class FaceClient : FaceEntity
{
    public string Name { get; set; }
    public FaceClientType ClientType { get; set; }
    public string DeviceNo { get; set; }
    public Guid? GroupId { get; set; }
    public FaceDirection Direction { get; set; }
    /// <summary>
    /// Matched exactly against the code given to GetAllListAsync(moduleCode) and to
    /// FaceModuleOptionsFactory.Create.
    /// </summary>
    public string ModuleCode { get; set; }
    /// <summary>
    /// GetByBindIdAsync returns the first device with this value. When two devices share a bind id,
    /// which one comes back is not fixed.
    /// </summary>
    public Guid BindId { get; set; }
}

public class FaceClientCopy : FaceEntity
{
    public string Name { get; set; }
    public FaceClientType ClientType { get; set; }
    public string DeviceNo { get; set; }
    public string ToDeviceNo { get; set; }
}

public class FaceAttendanceSetting : FaceEntity
{
    public TimeSpan FirstCheckInTime { get; set; }
    public TimeSpan FirstCheckOutTime { get; set; }
    public TimeSpan SecondCheckInTime { get; set; }
    public TimeSpan SecondCheckOutTime { get; set; }
}

public interface IFaceClientGroupAppService
{
    Task<FaceClientGroupDto> CreateAsync(CreateUpdateFaceClientGroupDto input);
    Task<FaceClientGroupDto> GetAsync(Guid id);
    Task<FaceClientGroupDto> UpdateAsync(Guid id, CreateUpdateFaceClientGroupDto input);
    Task<ListResultDto<FaceClientGroupDto>> GetAllListAsync();
}

public interface IFaceClientAppService
{
    Task<FaceClientDto> CreateAsync(CreateUpdateFaceClientDto input);
    Task<FaceClientDto> GetAsync(Guid id);
    Task<FaceClientDto> UpdateAsync(Guid id, CreateUpdateFaceClientDto input);

    /// <summary>
    /// The devices of one module; an empty code gives all devices.
    /// </summary>
    Task<ListResultDto<FaceClientDto>> GetAllListAsync(string moduleCode);
    Task<ListResultDto<FaceClientDto>> GetGroupListAsync(Guid groupId);
    Task<FaceClientDto> GetByBindIdAsync(Guid bindId);
}

public interface IFaceClientCopyAppService
{
    Task<FaceClientCopyDto> CreateAsync(CreateFaceClientCopyDto input);
    Task<FaceClientCopyDto> GetAsync(Guid id);
    Task<FaceClientCopyDto> UpdateAsync(Guid id, UpdateFaceClientCopyDto input);
    Task<ListResultDto<FaceClientCopyDto>> GetAllListAsync();
}

public interface IFaceAttendanceSettingAppService
{
    Task<FaceAttendanceSettingDto> CreateAsync(CreateUpdateFaceAttendanceSettingDto input);
    Task<FaceAttendanceSettingDto> UpdateAsync(Guid id, CreateUpdateFaceAttendanceSettingDto input);
    Task<ListResultDto<FaceAttendanceSettingDto>> GetAllListAsync();
    Task DeleteAllAsync();
}

public class FaceClientGroupAppService : FaceCrudAppService<FaceClientGroup, FaceClientGroupDto, CreateUpdateFaceClientGroupDto, CreateUpdateFaceClientGroupDto>,
    IFaceClientGroupAppService, ITransientDependency
{
    public FaceClientGroupAppService(FaceDbContext dbContext, IObjectMapper objectMapper) : base(dbContext, objectMapper)
    {
    }
}

public class FaceClientAppService : FaceCrudAppService<FaceClient, FaceClientDto, CreateUpdateFaceClientDto, CreateUpdateFaceClientDto>,
    IFaceClientAppService, ITransientDependency
{
    public FaceClientAppService(FaceDbContext dbContext, IObjectMapper objectMapper) : base(dbContext, objectMapper)
    {
    }

    public Task<ListResultDto<FaceClientDto>> GetAllListAsync(string moduleCode)
    {
        // A null code is treated like an empty one and skips the filter, so the result includes
        // devices whose own ModuleCode is null.
        return ToListResultAsync(string.IsNullOrEmpty(moduleCode) ? Entities : Entities.Where(x => x.ModuleCode == moduleCode));
    }

    public Task<ListResultDto<FaceClientDto>> GetGroupListAsync(Guid groupId)
    {
        // The non-null groupId is compared with the nullable GroupId, so devices without a group
        // never match.
        return ToListResultAsync(Entities.Where(x => x.GroupId == groupId));
    }

    public async Task<FaceClientDto> GetByBindIdAsync(Guid bindId)
    {
        // A bind id with no device gives null, because FirstOrDefaultAsync returns null and
        // mapping null yields null.
        return ObjectMapper.Map<FaceClient, FaceClientDto>(await Entities.FirstOrDefaultAsync(x => x.BindId == bindId));
    }
}

public class FaceClientCopyAppService : FaceCrudAppService<FaceClientCopy, FaceClientCopyDto, CreateFaceClientCopyDto, UpdateFaceClientCopyDto>,
    IFaceClientCopyAppService, ITransientDependency
{
    public FaceClientCopyAppService(FaceDbContext dbContext, IObjectMapper objectMapper) : base(dbContext, objectMapper)
    {
    }
}

/// <summary>
/// Attendance settings are kept as rows with no get-by-id on the interface. Callers list them all,
/// update one by id, or clear them with DeleteAllAsync.
/// </summary>
public class FaceAttendanceSettingAppService : FaceCrudAppService<FaceAttendanceSetting, FaceAttendanceSettingDto, CreateUpdateFaceAttendanceSettingDto, CreateUpdateFaceAttendanceSettingDto>,
    IFaceAttendanceSettingAppService, ITransientDependency
{
    public FaceAttendanceSettingAppService(FaceDbContext dbContext, IObjectMapper objectMapper) : base(dbContext, objectMapper)
    {
    }

    public async Task DeleteAllAsync()
    {
        // ExecuteDeleteAsync sends one DELETE straight to the database without loading rows or
        // calling SaveChanges. Entities this context already tracks are therefore not marked
        // deleted.
        await Entities.ExecuteDeleteAsync();
    }
}
