/*
 * Tests the header parser and validator against an authenticator whose only active token is
 * "tok-123". Headers are built as "Basic " plus the Base64 of UTF-8 "user:password". The password
 * part acts as the token, so "printer1:tok-123" passes and "printer1:tok-456" fails. Failures
 * surface as a plain Exception whose message names the failing method in brackets.
 */
namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator.Tests
{
    using Evritro.IdentityModel;
    using System;
    using System.Text;
    using Xunit;

    public class AssetTokenValidatorTests
    {
        private readonly BasicAuthHeaderParser _basicAuthHeaderParser = new BasicAuthHeaderParser();
        private readonly AssetTokenValidator _assetTokenValidator;

        public AssetTokenValidatorTests()
        {
            // The validator shares the parser instance that the parse tests call directly.
            _assetTokenValidator = new AssetTokenValidator(_basicAuthHeaderParser, new AccessTokenAuthenticator("tok-123"));
        }

        private static string GetBasicAuthHeader(string credentials)
        {
            return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));
        }

        [Fact]
        public void ValidateBasicAuthHeader_ReturnsForActiveToken()
        {
            // There is no assertion, so the test passes as long as no exception is thrown.
            _assetTokenValidator.ValidateBasicAuthHeader(GetBasicAuthHeader("printer1:tok-123"));
        }

        [Fact]
        public void ValidateBasicAuthHeader_ThrowsForInactiveToken()
        {
            // Assert.Throws requires exactly Exception, so a subclass thrown here would fail the
            // test.
            var ex = Assert.Throws<Exception>(() => _assetTokenValidator.ValidateBasicAuthHeader(GetBasicAuthHeader("printer1:tok-456")));
            // The message joins the stub's Error and ErrorDescription with " - ", so rewording the
            // stub breaks this check.
            Assert.Contains("AuthenticateAsync failed because: invalid_token - The access token is not active.", ex.Message);
        }

        [Fact]
        public void ValidateBasicAuthHeader_ThrowsForHeaderThatDoesNotParse()
        {
            var ex = Assert.Throws<Exception>(() => _assetTokenValidator.ValidateBasicAuthHeader("Bearer abc"));
            // A parse failure is wrapped: the validator's bracketed prefix comes first, then the
            // parser's own bracketed message.
            Assert.Contains("[AssetTokenValidator.ValidateBasicAuthHeader] Invalid header: [BasicAuthHeaderParser.ParseBasicAuthHeader] Header is not a Basic auth header.", ex.Message);
        }

        [Fact]
        public void ParseBasicAuthHeader_ReturnsUsernameAndPassword()
        {
            var response = _basicAuthHeaderParser.ParseBasicAuthHeader(GetBasicAuthHeader("printer1:tok-123"));
            Assert.Equal("printer1", response.Username);
            Assert.Equal("tok-123", response.Password);
        }

        /// <summary>
        /// Each case reaches a different parse failure: a null header, the wrong scheme, bad
        /// Base64, and a decoded value that does not split into two parts.
        /// </summary>
        [Theory]
        [InlineData(null, "Header is null.")]
        [InlineData("Bearer abc", "Header is not a Basic auth header.")]
        [InlineData("Basic !!!", "Header is not a valid Base64 string.")]
        [InlineData("Basic cHJpbnRlcjE=", "Incorrect number of username/password parts.")]
        public void TryParseBasicAuthHeader_AnswersFalseWithErrorResponse(string basicAuthHeader, string errorDescription)
        {
            // A false return still yields a response, and its ErrorDescription has no bracketed
            // prefix.
            Assert.False(_basicAuthHeaderParser.TryParseBasicAuthHeader(basicAuthHeader, out var response));
            Assert.True(response.IsError);
            Assert.Equal(errorDescription, response.ErrorDescription);
        }
    }
}
