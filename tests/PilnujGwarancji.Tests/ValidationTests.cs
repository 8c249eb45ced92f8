/*
 * Checks the text, number and date validators at their edges. Length limits include both ends, and
 * empty input passes or fails according to each rule's lower bound. Line breaks are refused only
 * by the single-line rules. Numeric rules take digits only, with a price allowing a comma or dot
 * and at most two decimals.
 */
using PilnujGwarancji.ViewValidations;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void TextRulesCountCharactersAndRejectLineBreaksInSingleLineFields()
        {
            Assert.True(new All0To50Validation().Validation(""));
            // Not a single-line rule, so a line break is accepted.
            Assert.True(new All0To50Validation().Validation("a\nb"));
            // 51 characters, one past the limit.
            Assert.False(new All0To50Validation().Validation(new string('x', 51)));
            Assert.False(new All2To50Validation().Validation("x"));
            Assert.True(new All2To50Validation().Validation("xy"));
            // The lower bound of 1 refuses empty text.
            Assert.False(new All1To20SinglelineValidation().Validation(""));
            // A Windows line break is refused as well as "\n".
            Assert.False(new All0To30SinglelineValidation().Validation("a\r\nb"));
            Assert.True(new All0To6SinglelineValidation().Validation("00-950"));
            // Seven characters, one over six.
            Assert.False(new All0To6SinglelineValidation().Validation("00-9501"));
            // Null is refused even though this rule's range starts at 0.
            Assert.False(new All0To600Validation().Validation(null));
        }

        [Fact]
        public void NumberRulesTakeDigitsOnly()
        {
            Assert.True(new Int1To3CharValidation().Validation("120"));
            Assert.False(new Int1To3CharValidation().Validation(""));
            Assert.False(new Int1To3CharValidation().Validation("1200"));
            // The minus sign is not a digit.
            Assert.False(new Int1To3CharValidation().Validation("-1"));
            Assert.True(new Int0To20CharValidation().Validation(""));
            // The plus sign and space are refused; empty is fine.
            Assert.False(new Int0To20CharValidation().Validation("+48 600"));

            PriceValidation price = new PriceValidation();
            Assert.True(price.Validation("2000"));
            Assert.True(price.Validation("2000,12"));
            Assert.True(price.Validation("2000.1"));
            Assert.True(price.Validation(""));
            // Three decimals is one too many.
            Assert.False(price.Validation("2000,123"));
            Assert.False(price.Validation("-5"));
            Assert.False(price.Validation("12a"));

            BankAccountNumberValidation account = new BankAccountNumberValidation();
            // 26 digits in spaced groups pass; one more digit fails, as do letters.
            Assert.True(account.BankAccountNumber("61 1090 1014 0000 0712 1981 2874"));
            Assert.True(account.BankAccountNumber(""));
            Assert.False(account.BankAccountNumber("61 1090 1014 0000 0712 1981 28741"));
            Assert.False(account.BankAccountNumber("PL61"));
        }

        [Fact]
        public void DatePartsMustBeInRange()
        {
            DataYearMonthDayValidation date = new DataYearMonthDayValidation();
            // The largest day and month pass together with a current year.
            Assert.True(date.ValidationDay(31) && date.ValidationMonth(12) && date.ValidationYear(2026));
            Assert.False(date.ValidationDay(0));
            Assert.False(date.ValidationMonth(13));
            // A year as small as 1 fails.
            Assert.False(date.ValidationYear(1));
        }
    }
}
