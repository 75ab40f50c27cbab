/*
 * Holds every AutoMapper map the face module uses, grouped per entity. Each group maps the entity
 * to its DTO for reads, the input DTO to the entity for create and update, the view model to the
 * input DTO on submit, and the DTO to the edit view model to fill a form. Members match by name,
 * so a property renamed on one side only is left unmapped, and AssertConfigurationIsValid reports
 * it.
 */
using AutoMapper;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Authorizations.Dtos;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Web.Pages.Clients.FaceClientGroup.ViewModels;
using Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceClientGroupEmployeeAuthorization.ViewModels;
using Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceAttendance.ViewModels;
using Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClient.ViewModels;
using Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClientCopy.ViewModels;

namespace Zalvotia.Ics.Face.Web;

/// <summary>
/// Entity and DTO maps of the app services, and view model and DTO maps of the pages. Inputs are
/// checked against their source members, since the entity's key is not theirs to set.
/// </summary>
public class FaceWebAutoMapperProfile : Profile
{
    public FaceWebAutoMapperProfile()
    {
        // This map uses the default destination member list, so a property added only to
        // FaceClientGroupDto has no source and fails validation.
        CreateMap<FaceClientGroup, FaceClientGroupDto>();
        CreateMap<CreateUpdateFaceClientGroupDto, FaceClientGroup>(MemberList.Source);
        CreateMap<CreateEditFaceClientGroupViewModel, CreateUpdateFaceClientGroupDto>();
        CreateMap<FaceClientGroupDto, CreateEditFaceClientGroupViewModel>();

        CreateMap<FaceClient, FaceClientDto>();
        CreateMap<CreateUpdateFaceClientDto, FaceClient>(MemberList.Source);
        CreateMap<CreateEditFaceClientViewModel, CreateUpdateFaceClientDto>();
        CreateMap<FaceClientDto, CreateEditFaceClientViewModel>();

        CreateMap<FaceClientCopy, FaceClientCopyDto>();
        CreateMap<CreateFaceClientCopyDto, FaceClientCopy>(MemberList.Source);
        // The copy and group-authorization inputs have separate Update types. Each needs its own
        // entity map even though the Update type adds no members.
        CreateMap<UpdateFaceClientCopyDto, FaceClientCopy>(MemberList.Source);
        CreateMap<CreateFaceClientCopyViewModel, CreateFaceClientCopyDto>();
        // Copies use separate create and edit view models, while groups, devices and attendance
        // settings share one CreateEdit view model.
        CreateMap<EditFaceClientCopyViewModel, UpdateFaceClientCopyDto>();
        CreateMap<FaceClientCopyDto, EditFaceClientCopyViewModel>();

        CreateMap<FaceAttendanceSetting, FaceAttendanceSettingDto>();
        CreateMap<CreateUpdateFaceAttendanceSettingDto, FaceAttendanceSetting>(MemberList.Source);
        CreateMap<CreateEditFaceAttendanceSettingViewModel, CreateUpdateFaceAttendanceSettingDto>();
        CreateMap<FaceAttendanceSettingDto, CreateEditFaceAttendanceSettingViewModel>();

        CreateMap<FaceClientGroupEmployeeAuthorization, FaceClientGroupEmployeeAuthorizationDto>();
        CreateMap<CreateFaceClientGroupEmployeeAuthorizationDto, FaceClientGroupEmployeeAuthorization>(MemberList.Source);
        CreateMap<UpdateFaceClientGroupEmployeeAuthorizationDto, FaceClientGroupEmployeeAuthorization>(MemberList.Source);
        CreateMap<CreateFaceClientGroupEmployeeAuthorizationViewModel, CreateFaceClientGroupEmployeeAuthorizationDto>();
        CreateMap<EditFaceClientGroupEmployeeAuthorizationViewModel, UpdateFaceClientGroupEmployeeAuthorizationDto>();
        CreateMap<FaceClientGroupEmployeeAuthorizationDto, EditFaceClientGroupEmployeeAuthorizationViewModel>();

        CreateMap<FaceEmployeeAuthorization, FaceEmployeeAuthorizationDto>();
        // FaceEmployeeAuthorization is mapped for the app service only; no view model maps exist
        // for it.
        CreateMap<CreateUpdateFaceEmployeeAuthorizationDto, FaceEmployeeAuthorization>(MemberList.Source);
    }
}
