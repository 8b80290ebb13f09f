/*
 * Settable holder for a parse result: credentials on success, or IsError with a description and
 * null credentials on failure.
 */
namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator
{
    using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;

    public class BasicAuthHeaderParserResponse : IBasicAuthHeaderParserResponse
    {
        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>The Result status.</summary>
        public bool IsError { get; set; }

        /// <summary>The error message.</summary>
        public string ErrorDescription { get; set; }
    }
}
