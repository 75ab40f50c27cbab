/*
 * Passes an image url from the request on to the modal view.
 */
namespace Zalvotia.Ics.Face.Web.Pages.Face;

public class ImageModalModel : FacePageModel
{
    public string Url { get; set; }

    public void OnGet(string url)
    {
        Url = url;
    }
}
