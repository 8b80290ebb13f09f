// Stands in for the unpublished Evritro.IdentityModel library and the identity server it asks:
// a token is active when it is one of those given to the constructor. No issuing, no expiry.
namespace Evritro.IdentityModel
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class AccessTokenAuthenticator : IAccessTokenAuthenticator
    {
        private readonly HashSet<string> _activeAccessTokens;

        public AccessTokenAuthenticator(params string[] activeAccessTokens)
        {
            _activeAccessTokens = new HashSet<string>(activeAccessTokens);
        }

        public Task<AccessTokenAuthenticationResult> AuthenticateAsync(string accessToken)
        {
            if (!string.IsNullOrEmpty(accessToken) && _activeAccessTokens.Contains(accessToken))
            {
                return Task.FromResult(new AccessTokenAuthenticationResult { IsError = false });
            }

            return Task.FromResult(new AccessTokenAuthenticationResult
            {
                IsError = true,
                Error = "invalid_token",
                ErrorDescription = "The access token is not active.",
            });
        }
    }
}
