/*
 * Result of parsing a Basic Auth header: the username and password pieces, plus an error flag and
 * description for failed parses.
 */
namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces
{
    public interface IBasicAuthHeaderParserResponse
    {
        string Username { get; set; }
        string Password { get; set; }

        /// <summary>The Result status.</summary>
        bool IsError { get; set; }

        /// <summary>The error message.</summary>
        string ErrorDescription { get; set; }
    }
}
