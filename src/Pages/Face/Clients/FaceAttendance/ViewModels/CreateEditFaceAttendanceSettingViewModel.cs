/*
 * Form model for the four daily check times: morning check-in and check-out, and afternoon
 * check-in and check-out. Each is a required TimeSpan shown as a time input. This class enforces
 * no ordering between the four times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Face.Clients;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceAttendance.ViewModels;

public class CreateEditFaceAttendanceSettingViewModel
{

    [Display(Name = "上午上班")]
    [Required]
    [DataType(DataType.Time)]
    public TimeSpan FirstCheckInTime { get; set; }

    [Display(Name = "上午下班")]
    [Required]
    [DataType(DataType.Time)]
    public TimeSpan FirstCheckOutTime { get; set; }

    [Display(Name = "下午上班")]
    [Required]
    [DataType(DataType.Time)]
    public TimeSpan SecondCheckInTime { get; set; }

    [Display(Name = "下午下班")]
    [Required]
    [DataType(DataType.Time)]
    public TimeSpan SecondCheckOutTime { get; set; }


}
