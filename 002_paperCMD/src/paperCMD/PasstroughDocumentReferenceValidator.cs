/*
 * Accepts every page and extracts the page result's ToString text as its value.
 */
using de.solleNix.paperCMD;

namespace paperCMD
{
    public class PasstroughDocumentReferenceValidator : DocumentReferenceValidator
    {
        public override string ExtractValue(PageResult pageResult)
        {
            return pageResult.ToString();
        }

        public override bool Validate(PageResult pageResult)
        {
            return true;
        }
    }
}
