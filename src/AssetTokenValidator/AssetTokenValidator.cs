namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator
{
    using Evritro.IdentityModel;
    using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Validates an Asset Token supplied as a Basic Auth header.
    /// </summary>
    public class AssetTokenValidator : IAssetTokenValidator
    {
        private readonly IAccessTokenAuthenticator _accessTokenAuthenticator;
        private readonly IBasicAuthHeaderParser _basicAuthHeaderParser;

        public AssetTokenValidator(IBasicAuthHeaderParser basicAuthHeaderParser, IAccessTokenAuthenticator accessTokenAuthenticator)
        {
            _accessTokenAuthenticator = accessTokenAuthenticator;
            _basicAuthHeaderParser = basicAuthHeaderParser;
        }

        /// <summary>
        /// When given a Basic Auth header, this will determine if the header is valid and has a valid Asset Token inside of it.
        /// </summary>
        /// <param name="basicAuthHeader"></param>
        public void ValidateBasicAuthHeader(string basicAuthHeader)
        {
            //Parse the Basic Auth header.
            IBasicAuthHeaderParserResponse basicHeaderResponse;
            // Any parser exception is rewrapped, so callers get a plain Exception whose message
            // starts with "Invalid header:" and keeps the original as inner exception.
            try
            {
                basicHeaderResponse = _basicAuthHeaderParser.ParseBasicAuthHeader(basicAuthHeader);
            }
            catch (Exception ex)
            {
                throw GetException($"Invalid header: {ex.Message}", ex);
            }

            //Determine if the access token included in the header is valid.
            var tokenResult = _accessTokenAuthenticator.AuthenticateAsync(basicHeaderResponse.Password).GetAwaiter().GetResult();
            // The async call is blocked on synchronously; an error result throws with the token
            // result's exception as inner exception.
            if (tokenResult.IsError)
            {
                throw GetException($"AuthenticateAsync failed because: {tokenResult.Error} - {tokenResult.ErrorDescription}", tokenResult.Exception);
            }
        }

        /// <summary>
        /// CallerMemberName fills methodName, so messages read
        /// "[AssetTokenValidator.ValidateBasicAuthHeader] ..."; GetType gives a subclass's name
        /// instead.
        /// </summary>
        private Exception GetException(string errorMessage, Exception innerException, [CallerMemberName] string methodName = null)
        {
            return new Exception($"[{GetType().Name}.{methodName}] {errorMessage}", innerException);
        }
    }
}
