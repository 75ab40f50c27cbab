/*
 * Holds the form that the client group create and edit dialogs share.
 */
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Zalvotia.Ics.Face.Clients.Dtos;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.Face.Web.Pages.Clients.FaceClientGroup.ViewModels;

public class CreateEditFaceClientGroupViewModel
{
    [Display(Name = "FaceClientGroupName")]
    public string Name { get; set; }

    /// <summary>
    /// A non-nullable int, so it becomes 0 when the form omits the value.
    /// </summary>
    [Display(Name = "FaceClientGroupInterval")]
    public int Interval { get; set; }

    /// <summary>
    /// Rendered as a three-row text area instead of a single-line input.
    /// </summary>
    [TextArea(Rows = 3)]
    [Display(Name = "FaceClientGroupRemark")]
    public string Remark { get; set; }
}
