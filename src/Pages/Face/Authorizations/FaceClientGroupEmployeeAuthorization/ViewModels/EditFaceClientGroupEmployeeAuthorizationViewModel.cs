/*
 * Form model for editing an authorization. The edit modal fills it from the authorization DTO on
 * GET and maps it to the update DTO on POST. Its members and Display names match the create view
 * model one for one, so a field added to one form usually needs the same change here and in both
 * mappings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.OrganizationUnit.Enums;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceClientGroupEmployeeAuthorization.ViewModels;

public class EditFaceClientGroupEmployeeAuthorizationViewModel
{
    /// <summary>
    /// There is no Id member; the record being edited is identified by the edit page's own hidden
    /// Id.
    /// </summary>
    [Display(Name = "FaceClientGroupEmployeeAuthorizationEmployeeId")]
    public Guid EmployeeId { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationGroupId")]
    public Guid GroupId { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationDepartmentId")]
    public Guid DepartmentId { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationTypeId")]
    public Guid TypeId { get; set; }
    /// <summary>
    /// Non-nullable, so the enum's default value is used whenever no gender is posted.
    /// </summary>
    [Display(Name = "FaceClientGroupEmployeeAuthorizationGender")]
    public EmployeeGender Gender { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationName")]
    public string Name { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationCode")]
    public string Code { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationImageUrl")]
    public string ImageUrl { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationHeadImageUrl")]
    public string HeadImageUrl { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationIdCard")]
    public string IdCard { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationPhone")]
    public string Phone { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationCardNo")]
    public string CardNo { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationSpecialNo")]
    public string SpecialNo { get; set; }
}
