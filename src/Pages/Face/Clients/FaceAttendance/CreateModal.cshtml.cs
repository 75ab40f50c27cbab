/*
 * Backs the modal that edits the single attendance setting, which holds the morning and afternoon
 * check-in and check-out times. GET loads every setting. Exactly one setting prefills the form
 * through the object mapper. More than one deletes them all, which leaves the form empty. Zero
 * does nothing. POST loads every setting again. Exactly one setting is updated in place. Any other
 * count, zero or more than one, leads to a new setting being created. So after a GET that wiped
 * duplicates, the next save creates one fresh setting.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Clients;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Logging;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceAttendance.ViewModels;


namespace Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceAttendance;

public class CreateModalModel : FacePageModel
{
    private readonly IFaceAttendanceSettingAppService _service;
    
    [BindProperty(SupportsGet = true)]
    [HiddenInput]
    public Guid Id { get; set; }
    
    public string AttendanceSettingsTitle { get; set; } = null!;
    
    /// <summary>
    /// Binds only on POST, because SupportsGet is not set. On GET this is assigned only when
    /// exactly one setting exists; otherwise it stays null.
    /// </summary>
    [BindProperty] 
    public CreateEditFaceAttendanceSettingViewModel ViewModel { get; set; } = null!;

    public CreateModalModel(IFaceAttendanceSettingAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        // 先尝试获取一次, 然后智能判断值, 如果结果为1, 先Map, 如果是大于1, 错误日志, 执行删除, 如果是0, 什么也不做.
        var result = await _service.GetAllListAsync();
        var settingCount = result.Items.Count;
        Logger.LogError($"AttendanceSettings List length: {settingCount}");
        if (settingCount == 1)
        {
            var entity = result.Items.First();
            ViewModel = ObjectMapper.Map<FaceAttendanceSettingDto, CreateEditFaceAttendanceSettingViewModel>(entity);
        }
        else if (settingCount > 1)
        {
            // After the deletion, the next POST sees zero settings and takes the create branch.
            await _service.DeleteAllAsync();
            Logger.LogError("All AttendanceSettings have been deleted.");
        }

        AttendanceSettingsTitle = "设置";
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var getAllResult = await _service.GetAllListAsync();
        var settingCount = getAllResult.Items.Count;
        // The form values are mapped once, before branching, so the update and create paths send
        // the same dto.
        CreateUpdateFaceAttendanceSettingDto createOrUpdateResult =
            ObjectMapper.Map<CreateEditFaceAttendanceSettingViewModel, CreateUpdateFaceAttendanceSettingDto>(ViewModel);
        // The existing record's Id is used for the update. The Id property bound on this page
        // plays no part in choosing it.
        if (settingCount == 1)
        {
            var entity = getAllResult.Items.First();
            await _service.UpdateAsync(entity.Id, createOrUpdateResult);
        }
        else
        {
            await _service.CreateAsync(createOrUpdateResult);
        }

        return NoContent();
    }
}
