/*
 * Carries the values of one face record between a create or edit form and the page. It keeps no
 * logic or validation attributes, only properties with Display names, which label helpers show
 * instead of the property name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.Face.Web.Pages.Records.FaceRecord.ViewModels
{
    public class CreateEditFaceRecordViewModel
    {
        /// <summary>
        /// Guid is a value type, so an id that is missing or unparsable on binding stays Guid.Empty
        /// rather than null.
        /// </summary>
        [Display(Name = "FaceRecordEmployeeId")]
        public Guid EmployeeId { get; set; }

        [Display(Name = "FaceRecordClientId")]
        public Guid ClientId { get; set; }

        /// <summary>
        /// If not bound, this stays DateTime.MinValue.
        /// </summary>
        [Display(Name = "FaceRecordRecordTime")]
        public DateTime RecordTime { get; set; }

        /// <summary>
        /// The string properties stay null when the form leaves them out.
        /// </summary>
        [Display(Name = "FaceRecordDeviceNo")]
        public string DeviceNo { get; set; }

        [Display(Name = "FaceRecordClientName")]
        public string ClientName { get; set; }

        [Display(Name = "FaceRecordEmployeeCode")]
        public string EmployeeCode { get; set; }

        [Display(Name = "FaceRecordEmployeeName")]
        public string EmployeeName { get; set; }

        [Display(Name = "FaceRecordFaceImageUrl")]
        public string FaceImageUrl { get; set; }

        [Display(Name = "FaceRecordSrcImageUrl")]
        public string SrcImageUrl { get; set; }

        [Display(Name = "FaceRecordModuleCode")]
        public string ModuleCode { get; set; }
    }
}
