/*
 * Request and response shapes for the two kinds of face authorization. The group kind carries the
 * employee's details, while the single-device kind only links an employee id to a client id. The
 * update and read types inherit the create fields, and the read types add Id.
 */
using System;
using Zalvotia.Ics.OrganizationUnit.Enums;

namespace Zalvotia.Ics.Face.Authorizations.Dtos;

public class CreateFaceClientGroupEmployeeAuthorizationDto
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
/// Adds no members, but FaceWebAutoMapperProfile gives it its own map to the entity.
/// </summary>
public class UpdateFaceClientGroupEmployeeAuthorizationDto : CreateFaceClientGroupEmployeeAuthorizationDto
{
}

public class FaceClientGroupEmployeeAuthorizationDto : CreateFaceClientGroupEmployeeAuthorizationDto
{
    public Guid Id { get; set; }
}

public class CreateUpdateFaceEmployeeAuthorizationDto
{
    public Guid EmployeeId { get; set; }
    public Guid ClientId { get; set; }
}

public class FaceEmployeeAuthorizationDto : CreateUpdateFaceEmployeeAuthorizationDto
{
    public Guid Id { get; set; }
}
