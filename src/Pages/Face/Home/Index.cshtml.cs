/*
 * Loads every client group for the Face home page view. This page derives directly from PageModel
 * and keeps the groups in a public field.
 */
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Home;

public class IndexModel : PageModel
{
    /// <summary>
    /// This field is null until OnGetAsync has run.
    /// </summary>
    public List<FaceClientGroupDto> GroupList;

    private readonly IFaceClientGroupAppService _areaService;

    public IndexModel(
        IFaceClientGroupAppService areaService
    )
    {
        _areaService = areaService;
    }

    public async virtual Task OnGetAsync()
    {
        ListResultDto<FaceClientGroupDto> output = await _areaService.GetAllListAsync();
        GroupList = output.Items.ToList();
    }
}
