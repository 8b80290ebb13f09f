namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces
{
    /// <summary>
    /// Validates an Asset Token supplied as a Basic Auth header.
    /// </summary>
    public interface IAssetTokenValidator
    {
        /// <summary>
        /// Returns normally when the header and token are valid; otherwise throws.
        /// </summary>
        void ValidateBasicAuthHeader(string basicAuthHeader);
    }
}
