using System.Linq;
using System.Text.RegularExpressions;

namespace PilnujGwarancji.ViewValidations
{
    // AllXToY: any characters, X to Y of them; Singleline: no line break; IntXToYChar: digits
    // only, X to Y of them. Null never passes.

    class All0To6SinglelineValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[^\r\n]{0,6}\z");
        }
    }

    class All0To20SinglelineValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[^\r\n]{0,20}\z");
        }
    }

    class All0To30SinglelineValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[^\r\n]{0,30}\z");
        }
    }

    class All0To50Validation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[\s\S]{0,50}\z");
        }
    }

    class All2To50Validation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[\s\S]{2,50}\z");
        }
    }

    class All0To100SinglelineValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[^\r\n]{0,100}\z");
        }
    }

    class All0To200SinglelineValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[^\r\n]{0,200}\z");
        }
    }

    class All0To300SinglelineValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[^\r\n]{0,300}\z");
        }
    }

    class All0To400Validation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[\s\S]{0,400}\z");
        }
    }

    class All0To500SinglelineValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[^\r\n]{0,500}\z");
        }
    }

    class All0To600Validation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[\s\S]{0,600}\z");
        }
    }

    class All1To20SinglelineValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[^\r\n]{1,20}\z");
        }
    }

    class Int1To3CharValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[0-9]{1,3}\z");
        }
    }

    class Int0To20CharValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[0-9]{0,20}\z");
        }
    }

    /// <summary>
    /// A non-negative amount with at most two decimals after a comma or a dot, for example 2000,
    /// 2000,12 or 2000,1. An empty field passes, and so does a trailing separator while typing.
    /// </summary>
    class PriceValidation
    {
        public bool Validation(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A([0-9]+([,.][0-9]{0,2})?)?\z");
        }
    }

    /// <summary>
    /// A Polish account number (NRB) has 26 digits; spaces may group them. Fewer digits pass so
    /// the number can be typed, and an empty field passes.
    /// </summary>
    class BankAccountNumberValidation
    {
        public bool BankAccountNumber(string value)
        {
            return value != null && Regex.IsMatch(value, @"\A[0-9 ]*\z") && value.Count(char.IsDigit) <= 26;
        }
    }

    class DataYearMonthDayValidation
    {
        public bool ValidationDay(int day)
        {
            return day >= 1 && day <= 31;
        }

        public bool ValidationMonth(int month)
        {
            return month >= 1 && month <= 12;
        }

        public bool ValidationYear(int year)
        {
            return year >= 1900 && year <= 2100;
        }
    }
}
