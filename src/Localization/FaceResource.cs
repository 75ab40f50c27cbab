namespace Zalvotia.Ics.Face.Localization;

/// <summary>
/// The face module's texts, read from Localization/Face/{culture}.json.
/// </summary>
public class FaceResource
{
}
