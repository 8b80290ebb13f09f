// Stands in for the unpublished Evritro.IdentityModel library: only what AssetTokenValidator calls.
namespace Evritro.IdentityModel
{
    using System.Threading.Tasks;

    /// <summary>
    /// Authenticates an access token.
    /// </summary>
    public interface IAccessTokenAuthenticator
    {
        Task<AccessTokenAuthenticationResult> AuthenticateAsync(string accessToken);
    }
}
