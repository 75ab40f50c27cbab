/*
 * Turns a module code into a FaceModuleOptionsProvider, which pairs the code's registration in
 * FaceModuleOptions, if there is one, with the device service. The provider then answers, for that
 * module, whether groups are shown, which settings apply and which device groups its devices use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Web.Units;

namespace Zalvotia.Ics.Face.Units
{
    public interface IFaceModuleOptionsFactory
    {
        FaceModuleOptionsProvider Create(string moduleCode);
    }

    /// <summary>
    /// Gives the provider of the module registered under a code in FaceModuleOptions; the first
    /// registration of a code is used.
    /// </summary>
    public class FaceModuleOptionsFactory : IFaceModuleOptionsFactory, ITransientDependency
    {
        private readonly FaceModuleOptions _options;
        private readonly IFaceClientAppService _clientService;

        public FaceModuleOptionsFactory(IOptions<FaceModuleOptions> options, IFaceClientAppService clientService)
        {
            // Options.Value is read once, when the factory is built, and every provider it creates
            // shares that registration list.
            _options = options.Value;
            _clientService = clientService;
        }

        public FaceModuleOptionsProvider Create(string moduleCode)
        {
            // The == comparison makes the match exact, and an unmatched code gives a null item,
            // which the provider treats as an unregistered module.
            var item = _options.ModuleContributors.FirstOrDefault(i => i.ModuleCode == moduleCode);
            return new FaceModuleOptionsProvider(moduleCode, item, _clientService);
        }
    }

    public class FaceModuleOptionsProvider
    {
        private readonly string _moduleCode;
        private readonly FaceModuleOptionsItem _item;
        private readonly IFaceClientAppService _clientService;

        public FaceModuleOptionsProvider(string moduleCode, FaceModuleOptionsItem item, IFaceClientAppService clientService)
        {
            _moduleCode = moduleCode;
            _item = item;
            _clientService = clientService;
        }

        /// <summary>
        /// Groups are offered for a registered module only.
        /// </summary>
        public bool ShowGroupList => _item != null;

        public Task<FaceModuleOptionsSettings> GetSettingsAsync()
        {
            // Without a registration, default FaceModuleOptionsSettings are returned. A null task
            // from the item's own call also falls back to these defaults.
            return _item?.GetSettingsAsync() ?? Task.FromResult(new FaceModuleOptionsSettings());
        }

        /// <summary>
        /// The groups that the module's devices belong to.
        /// </summary>
        public async Task<List<Guid>> GetClientGroupIdListAsync()
        {
            var clients = await _clientService.GetAllListAsync(_moduleCode);
            // Devices without a group are dropped and repeated ids removed, so devices in groups
            // A, A and none give [A]. An empty code loads every device, because GetAllListAsync
            // then applies no filter.
            return clients.Items.Where(x => x.GroupId != null).Select(x => x.GroupId.Value).Distinct().ToList();
        }
    }
}
