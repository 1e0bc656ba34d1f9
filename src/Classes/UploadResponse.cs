using IO.Swagger.Model;

namespace TalviNor.Classes
{
    /// <summary>
    /// Strava's reply to an upload, as Http.Post reads it.
    /// </summary>
    public class UploadResponse : Upload
    {
    }
}
