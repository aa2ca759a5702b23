using System.Threading.Tasks;
using Google.Play.Gateway.Adapter.Battlestar.V1.Proto;

namespace Google.Play.Games.Gateway
{
    /// <summary>
    /// Sends feedback reports to the feedback gateway.
    /// </summary>
    public interface IFeedbackUploader
    {
        /// <returns>Whether the gateway accepted the report.</returns>
        Task<bool> UploadFeedbackAsync(UploadFeedbackRequest request);
    }
}
