/*
 * Splits a Basic Auth header into credentials, either throwing on failure or returning false with
 * an error response.
 */
namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces
{
    public interface IBasicAuthHeaderParser
    {
        IBasicAuthHeaderParserResponse ParseBasicAuthHeader(string basicAuthHeader);
        bool TryParseBasicAuthHeader(string basicAuthHeader, out IBasicAuthHeaderParserResponse basicAuthHeaderParserResponse);
    }
}
