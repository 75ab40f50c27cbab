/*
 * Holds the form posted by the client copy create dialog. It pairs a source DeviceNo with a target
 * ToDeviceNo and uses localized Display keys.
 */
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Enums;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClientCopy.ViewModels;

public class CreateFaceClientCopyViewModel
{
    [Display(Name = "FaceClientCopyName")]
    public string Name { get; set; }

    [Display(Name = "FaceClientCopyClientType")]
    public FaceClientType ClientType { get; set; }

    [Display(Name = "FaceClientCopyDeviceNo")]
    public string DeviceNo { get; set; }

    [Display(Name = "FaceClientCopyToDeviceNo")]
    public string ToDeviceNo { get; set; }
}
