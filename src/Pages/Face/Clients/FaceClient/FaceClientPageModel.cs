/*
 * Shared base for the face client modals, building the GroupList dropdown options from every
 * client group.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClient;

public class FaceClientPageModel: FacePageModel
{
    public List<SelectListItem> GroupList { get; set; }
    public virtual async Task OnGetAsync()
    {
        // The service is resolved lazily here, so derived pages do not have to inject it.
        IFaceClientGroupAppService groupService = LazyServiceProvider.LazyGetRequiredService<IFaceClientGroupAppService>();
        ListResultDto<FaceClientGroupDto> result = await groupService.GetAllListAsync();

        GroupList = result.Items.Select(x => new SelectListItem(x.Name,x.Id.ToString())).ToList();

        // The leading item has an empty value, so choosing it binds GroupId to null. For example,
        // groups A and B produce [blank-valued, A, B].
        GroupList.Insert(0, new SelectListItem("全部区域", ""));
    }
}
