/*
 * Request and response shapes for device groups, devices, device copies and attendance times. Each
 * read type inherits its input type and adds the entity's Id, so inputs never carry a key.
 */
using System;
using Zalvotia.Ics.Face.Enums;

namespace Zalvotia.Ics.Face.Clients.Dtos;

public class CreateUpdateFaceClientGroupDto
{
    public string Name { get; set; }
    public int Interval { get; set; }
    public string Remark { get; set; }
}

public class CreateUpdateFaceClientDto
{
    public string Name { get; set; }
    public FaceClientType ClientType { get; set; }
    public string DeviceNo { get; set; }
    /// <summary>
    /// Null when the device is in no group. FaceModuleOptionsProvider skips such devices when it
    /// collects group ids.
    /// </summary>
    public Guid? GroupId { get; set; }
    public FaceDirection Direction { get; set; }
    public string ModuleCode { get; set; }
    public Guid BindId { get; set; }
}

public class FaceClientGroupDto : CreateUpdateFaceClientGroupDto
{
    public Guid Id { get; set; }
}

public class FaceClientDto : CreateUpdateFaceClientDto
{
    public Guid Id { get; set; }
}

public class CreateFaceClientCopyDto
{
    public string Name { get; set; }
    public FaceClientType ClientType { get; set; }
    public string DeviceNo { get; set; }
    public string ToDeviceNo { get; set; }
}

public class UpdateFaceClientCopyDto : CreateFaceClientCopyDto
{
}

public class FaceClientCopyDto : CreateFaceClientCopyDto
{
    public Guid Id { get; set; }
}

public class CreateUpdateFaceAttendanceSettingDto
{
    /// <summary>
    /// Times of day held as TimeSpan. The four values are stored as given, without any ordering
    /// check between check-in and check-out.
    /// </summary>
    public TimeSpan FirstCheckInTime { get; set; }
    public TimeSpan FirstCheckOutTime { get; set; }
    public TimeSpan SecondCheckInTime { get; set; }
    public TimeSpan SecondCheckOutTime { get; set; }
}

public class FaceAttendanceSettingDto : CreateUpdateFaceAttendanceSettingDto
{
    public Guid Id { get; set; }
}
