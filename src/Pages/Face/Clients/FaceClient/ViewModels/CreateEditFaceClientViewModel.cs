/*
 * Holds the form that the face client create and edit modals share and that AutoMapper converts to
 * and from the client DTOs. Its Display names are localization keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Enums;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClient.ViewModels;

public class CreateEditFaceClientViewModel
{
    [Display(Name = "FaceClientName")]
    public string Name { get; set; }

    [Display(Name = "FaceClientType")]
    public FaceClientType ClientType { get; set; }

    [Display(Name = "FaceClientDeviceNo")]
    public string DeviceNo { get; set; }

    /// <summary>
    /// Options come from the GroupList property of the page model. The property is nullable so that
    /// the empty first option binds to null.
    /// </summary>
    [SelectItems("GroupList")]
    [Display(Name = "FaceClientGroupId")]
    public Guid? GroupId { get; set; }

    [Display(Name = "FaceDirection")]
    public FaceDirection Direction { get; set; }

    /// <summary>
    /// Rendered as a hidden field, so the value loaded on edit GET is posted back unchanged.
    /// </summary>
    [HiddenInput]
    [Display(Name = "FaceClientModuleCode")]
    public string ModuleCode { get; set; }

    [HiddenInput]
    [Display(Name = "FaceClientBindId")]
    public Guid BindId { get; set; }
}
