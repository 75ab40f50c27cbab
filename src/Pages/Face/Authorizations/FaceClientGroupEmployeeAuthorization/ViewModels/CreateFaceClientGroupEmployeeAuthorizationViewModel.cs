/*
 * Form model for creating an authorization; the create modal's POST handler maps it to the create
 * DTO. The Display names are label keys, and the same keys appear on the edit view model and on
 * the list page's filter, so labels match across the three forms.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.OrganizationUnit.Enums;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceClientGroupEmployeeAuthorization.ViewModels;

public class CreateFaceClientGroupEmployeeAuthorizationViewModel
{
    /// <summary>
    /// The ids here are non-nullable Guid, unlike the Guid? fields on the list filter, so this form
    /// has no "none" value for employee, group, department or type.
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
    /// Non-nullable here, whereas the filter uses EmployeeGender? so that it can mean any gender.
    /// </summary>
    [Display(Name = "FaceClientGroupEmployeeAuthorizationGender")]
    public EmployeeGender Gender { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationName")]
    public string Name { get; set; }
    [Display(Name = "FaceClientGroupEmployeeAuthorizationCode")]
    public string Code { get; set; }
    /// <summary>
    /// The image addresses and the remaining identity fields are plain strings carried through the
    /// mapping unchanged by anything in this class.
    /// </summary>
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
