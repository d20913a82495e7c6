/*
 * Checks a page's text against a case-insensitive regular expression and extracts the first match;
 * ExtractValue gives an empty string when nothing matches.
 */
using System.Text.RegularExpressions;

namespace paperCMD
{
    using de.solleNix.paperCMD;

    public class RegexDocumentReferenceValidator : DocumentReferenceValidator
    {
        private readonly Regex _Regex;

        public RegexDocumentReferenceValidator(string regexPattern)
        {
            // The pattern is parsed once here, so an invalid pattern throws in the constructor.
            this._Regex = new Regex(regexPattern, RegexOptions.IgnoreCase);
        }

        public override string ExtractValue(PageResult pageResult)
        {
            return this._Regex.Match(pageResult.Text()).Value;
        }

        public override bool Validate(PageResult pageResult)
        {
            return this._Regex.IsMatch(pageResult.Text());
        }
    }
}
