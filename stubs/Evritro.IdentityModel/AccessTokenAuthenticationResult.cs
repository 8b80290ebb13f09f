// Stands in for the unpublished Evritro.IdentityModel library: only what AssetTokenValidator reads.
namespace Evritro.IdentityModel
{
    using System;

    public class AccessTokenAuthenticationResult
    {
        /// <summary>The Result status.</summary>
        public bool IsError { get; set; }

        /// <summary>The error code.</summary>
        public string Error { get; set; }

        /// <summary>The error message.</summary>
        public string ErrorDescription { get; set; }

        /// <summary>The exception behind the error, if any.</summary>
        public Exception Exception { get; set; }
    }
}
