/*
 * Turns a Basic Auth header into a username and password. TryParseBasicAuthHeader checks for null
 * and the "Basic " prefix, then Base64-decodes the rest as UTF-8 and splits it on ':'. It reports
 * each failure through an error response instead of throwing. ParseBasicAuthHeader wraps it and
 * turns a failed parse into an exception that carries the error description.
 */
namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator
{
    using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;
    using System;
    using System.Text;

    /// <summary>
    /// Parses a Basic Auth header into Username and Password. 
    /// </summary>
    public class BasicAuthHeaderParser : IBasicAuthHeaderParser
    {
        private const string Prefix_Basic_Auth = "Basic ";

        public IBasicAuthHeaderParserResponse ParseBasicAuthHeader(string basicAuthHeader)
        {
            if (TryParseBasicAuthHeader(basicAuthHeader, out var basicHeaderResponse))
            {
                return basicHeaderResponse;
            }

            // On failure the out value is an error response from GetErrorResponse, so
            // ErrorDescription is set here.
            throw new Exception($"[BasicAuthHeaderParser.ParseBasicAuthHeader] {basicHeaderResponse.ErrorDescription}");
        }

        /// <summary>
        /// Parses away the "Basic " portion of the header, then decodes the remainder from a Base 64 string, then parses it with the ':'; and returns the pieces as Username and Password.
        /// </summary>
        public bool TryParseBasicAuthHeader(string basicAuthHeader, out IBasicAuthHeaderParserResponse basicAuthHeaderParserResponse)
        {
            if (basicAuthHeader == null)
            {
                basicAuthHeaderParserResponse = GetErrorResponse("Header is null.");
                return false;
            }

            // The check is case-sensitive and includes the trailing space, so "basic ..." or a
            // bare "Basic" is rejected.
            if (!basicAuthHeader.StartsWith(Prefix_Basic_Auth))
            {
                basicAuthHeaderParserResponse = GetErrorResponse("Header is not a Basic auth header.");
                return false;
            }

            //Strip away the Basic portion of the header. Convert from a Base64 string.
            string[] headerParts;
            // Only a FormatException from bad Base64 becomes an error response; any other
            // exception propagates to the caller.
            try
            {
                // Every "Basic " is removed before decoding. For example, "Basic dXNlcjpwYXNz"
                // decodes to "user:pass" and splits into ["user", "pass"].
                headerParts = Encoding.UTF8.GetString(Convert.FromBase64String(basicAuthHeader.Replace(Prefix_Basic_Auth, ""))).Split(':');
            }
            catch (FormatException)
            {
                basicAuthHeaderParserResponse = GetErrorResponse("Header is not a valid Base64 string.");
                return false;
            }
            string username = null;
            string password = null;
            // Exactly one colon is required. A password containing ':' gives three or more parts,
            // and an empty payload ("Basic ") gives one part; both are rejected.
            if (headerParts.Length == 2)
            {
                username = headerParts[0];
                password = headerParts[1];
            }
            else
            {
                basicAuthHeaderParserResponse = GetErrorResponse("Incorrect number of username/password parts.");
                return false;
            }

            basicAuthHeaderParserResponse = new BasicAuthHeaderParserResponse
            {
                Password = password,
                Username = username,
                IsError = false,
                ErrorDescription = null,
            };
            return true;
        }

        /// <summary>
        /// Error responses carry null credentials, so callers must check IsError or the return
        /// value before reading Username or Password.
        /// </summary>
        private IBasicAuthHeaderParserResponse GetErrorResponse(string errorDescription)
        {
            return new BasicAuthHeaderParserResponse
            {
                Password = null,
                Username = null,
                IsError = true,
                ErrorDescription = errorDescription,
            };
        }
    }
}
