/*
 * Holds a list of per-module entries, each with a code, a title and a function that produces
 * visibility flags for that module. Entries are added to ModuleContributors, and GetSettingsAsync
 * is then called on an entry to get its flags. Each constructor stores one function, either sync
 * or async, that GetSettingsAsync later runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Face.Web.Units
{
    public class FaceModuleOptions
    {
        /// <summary>
        /// Set once in the constructor and get-only, so entries are added to this list rather than
        /// the list being replaced.
        /// </summary>
        public List<FaceModuleOptionsItem> ModuleContributors { get; }

        public FaceModuleOptions()
        {
            ModuleContributors = new List<FaceModuleOptionsItem>();
        }
    }

    public class FaceModuleOptionsItem
    {
        public string ModuleCode { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Each constructor sets at most one of these two fields.
        /// </summary>
        private Func<FaceModuleOptionsSettings, FaceModuleOptionsSettings> SettingFunc;

        private Func<FaceModuleOptionsSettings, Task<FaceModuleOptionsSettings>> SettingFuncAsync;
        
        /// <summary>
        /// The async function wins when it is set; otherwise the sync one runs, and with neither a
        /// default settings object is returned, so all flags are false.
        /// </summary>
        public async Task<FaceModuleOptionsSettings> GetSettingsAsync()
        {
            if (SettingFuncAsync != null)
            {
                return await SettingFuncAsync(new FaceModuleOptionsSettings());
            }

            if (SettingFunc != null)
            {
                return SettingFunc(new FaceModuleOptionsSettings());
            }

            return new FaceModuleOptionsSettings();
        }

        public FaceModuleOptionsItem(string moduleCode, string title, bool temperatureVisible = false, bool healthVisible = false)
        {
            ModuleCode = moduleCode;
            Title = title;
            // The lambda ignores its argument and returns a new object built from the captured
            // flags, so KQExportVisible stays false; for example, ("m", "t", true) gives
            // TemperatureVisible true and HealthVisible false.
            SettingFunc = (FaceModuleOptionsSettings settings) =>
            {
                return new FaceModuleOptionsSettings
                {
                    TemperatureVisible = temperatureVisible,
                    HealthVisible = healthVisible,
                };
            };
        }

        /// <summary>
        /// The function gets a new default settings object on every call and may change it or
        /// return another; a null function leaves both fields null, so defaults are returned.
        /// </summary>
        public FaceModuleOptionsItem(string moduleCode, string title, Func<FaceModuleOptionsSettings, Task<FaceModuleOptionsSettings>> settingFunc)
        {
            ModuleCode = moduleCode;
            Title = title;
            SettingFuncAsync = settingFunc;
        }

        public FaceModuleOptionsItem(string moduleCode, string title, Func<FaceModuleOptionsSettings, FaceModuleOptionsSettings> settingFunc)
        {
            ModuleCode = moduleCode;
            Title = title;
            SettingFunc = settingFunc;
        }
    }

    public class FaceModuleOptionsSettings
    {
        public bool TemperatureVisible { get; set; }

        public bool HealthVisible { get; set; }

        public bool KQExportVisible { get; set; }

        public FaceModuleOptionsSettings()
        {

        }
    }
}
