/*
 * Command-line check of a Basic Auth header: the first argument is the header, the remaining
 * arguments are the access tokens counted as active, and the exit code reports whether validation
 * passed.
 */
namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator.Example
{
    using Evritro.IdentityModel;
    using System;
    using System.Linq;

    /// <summary>
    /// Validates the Basic Auth header given first, counting the access tokens given after it as active.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var basicAuthHeader = args.Length > 0 ? args[0] : null;
            var basicAuthHeaderParser = new BasicAuthHeaderParser();
            // With one argument or none, Skip(1) yields no tokens, so the authenticator's active
            // set is empty and every token is rejected.
            var assetTokenValidator = new AssetTokenValidator(basicAuthHeaderParser, new AccessTokenAuthenticator(args.Skip(1).ToArray()));

            // Parsing runs apart from validation, so the username is printed whenever the header
            // parses, even if its token then fails.
            if (basicAuthHeaderParser.TryParseBasicAuthHeader(basicAuthHeader, out var basicHeaderResponse))
            {
                Console.WriteLine($"Username: {basicHeaderResponse.Username}");
            }

            try
            {
                assetTokenValidator.ValidateBasicAuthHeader(basicAuthHeader);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Any exception from validation counts as failure: its message is printed and the
                // process exits with 1.
                return 1;
            }

            Console.WriteLine("Asset token is valid.");
            return 0;
        }
    }
}
