/*
 * Masks personal data for display by acting as its own format provider. GetFormat returns the
 * instance, so String.Format calls given it route each value through Format. The constructor's
 * column name picks the rule, checked in order: names ending NAME keep one character, ADDR twelve,
 * and PHONE_NUMBER, TEL or CEL three. PR_ or RT_ prefixes hide everything except five listed
 * names, and any other name passes through.
 */
using System;

namespace MIVOTO.Shared.Common
{
    public class PersonalInformation : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Selects the masking rule. Tests are ordinal and case-sensitive, except the PR_/RT_
        /// prefix test.
        /// </summary>
        private String FieldName = "";

        public PersonalInformation(String FieldName)
        {
            this.FieldName = FieldName;
        }

        #region Imlement ICustomFormatter, IFormatProvider
        //-----------------------------------------------------------------------------------------
        /// <summary>
        /// IFormatProvider의 내용
        /// </summary>
        //-----------------------------------------------------------------------------------------
        public object GetFormat(Type type)
        {
            return this;
        }

        //-----------------------------------------------------------------------------------------
        /// <summary>
        /// ICustomFormatter의 내용..문자를 특수문자로 변환
        /// </summary>
        //-----------------------------------------------------------------------------------------
        public string Format(string formatString, object arg, IFormatProvider formatProvider)
        {
            // Order matters: "PR_NAME" ends with NAME and gets this rule, not the prefix rule.
            // Example: "ABC" keeps "A" and passes the remaining length 2 to Replicate with "*".
            // Single-character values come back unmasked.
            if(FieldName.EndsWith("NAME", StringComparison.Ordinal))
            {
                if (arg.ToString().Length > 1)
                {
                    return arg.ToString().Substring(0, 1) + CommonFunction.Replicate("", "*", arg.ToString().Length - 1);
                }
                else
                {
                    return arg.ToString();
                }
            }
            else if (FieldName.EndsWith("ADDR", StringComparison.Ordinal))
            {
                // A 20-character address keeps 12 characters and passes 8 to Replicate; 12 or
                // fewer characters are shown in full.
                if (arg.ToString().Length > 12)
                {
                    return arg.ToString().Substring(0, 12) + CommonFunction.Replicate("", "*", arg.ToString().Length - 12);
                }
                else
                {
                    return arg.ToString();
                }
            }
            else if (FieldName == "PHONE_NUMBER")
            {

                // Same three-character rule as the TEL/CEL branch below. PHONE_NUMBER needs its
                // own exact test because it ends in neither suffix.
                if (arg.ToString().Length > 3)
                {
                    return arg.ToString().Substring(0, 3) + CommonFunction.Replicate("", "*", arg.ToString().Length - 3);
                }
                else
                {
                    return arg.ToString();
                }
            }
            else if (FieldName.EndsWith("TEL", StringComparison.Ordinal) || FieldName.EndsWith("CEL", StringComparison.Ordinal))
            {
                if (arg.ToString().Length > 3)
                {
                    return arg.ToString().Substring(0, 3) + CommonFunction.Replicate("", "*", arg.ToString().Length - 3);
                }
                else
                {
                    return arg.ToString();
                }
            }
            else if (FieldName.StartsWith("PR_", StringComparison.OrdinalIgnoreCase) || FieldName.StartsWith("RT_", StringComparison.OrdinalIgnoreCase))
            {
                // The exemptions are compared exactly, so a lowercase "rt_uni" passes the prefix
                // test but misses the exemption and is fully masked.
                if (FieldName == "RT_UNI" || FieldName == "PR_TRANIN" || FieldName == "PR_TRANETC" || FieldName == "PR_SAVING" || FieldName == "PR_SHIP")
                {
                    return arg.ToString();
                }
                else
                {
                    // The full length goes to Replicate, so no original characters remain.
                    return CommonFunction.Replicate("", "*", arg.ToString().Length);
                }
            }

            else
            {
                return arg.ToString();
            }

        }
        #endregion

    }
}
