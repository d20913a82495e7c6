using System;

namespace paperCMD
{
    /// <summary>UpdateSignature event arguments</summary>
    public class UpdateSignatureEventArgs : EventArgs
    {
        private SignatureState signatureState;
        private bool hasValidCertificate;

        /// <summary>Gets the signature state.</summary>
        public SignatureState SignatureState
        {
            get { return signatureState; }
            // Private setters fix the values at construction, so every handler of one raised event
            // reads the same state.
            private set { signatureState = value; }
        }

        /// <summary>Gets whether the signature has a valid certificate.</summary>
        public bool HasValidCertificate
        {
            get { return hasValidCertificate; }
            private set { hasValidCertificate = value; }
        }

        /// <summary>Initializes a new instance of the <see cref="UpdateSignatureEventArgs" /> class.</summary>
        /// <param name="signatureState">State of the signature.</param>
        /// <param name="hasValidCertificate">If set to <c>true</c> [has valid certificate].</param>
        public UpdateSignatureEventArgs(SignatureState signatureState, bool hasValidCertificate)
        {
            // Both values are stored as given; nothing checks that HasValidCertificate agrees with
            // SignatureState.
            SignatureState = signatureState;
            HasValidCertificate = hasValidCertificate;
        }
    }
}
