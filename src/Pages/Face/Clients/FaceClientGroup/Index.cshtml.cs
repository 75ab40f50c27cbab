/*
 * Page model for the client group list page, and its GET handler loads no data.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;

namespace Zalvotia.Ics.Face.Web.Pages.Clients.FaceClientGroup;

public class IndexModel : FacePageModel
{
    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }
}
