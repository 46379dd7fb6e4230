using ixsavo.view.numpad;
using Xunit;

public class NumpadTests {
    [Fact]
    public void typed_digits_decimal_sign_and_back_make_the_number_and_its_editing_state() {
        var n = new NumberController();
        Assert.Same(NumpadState.opening_zero, n.currentState);
        n.onDigit(Digit.k0);
        n.onDigit(Digit.k1);
        n.onDigit(Digit.k2);
        Assert.Same(NumpadState.closing_zero, n.currentState);
        n.onDecimal();
        Assert.Same(NumpadState.opening_decimal, n.currentState);
        n.onDigit(Digit.k5);
        Assert.Equal(12.5m, n.value);
        Assert.Same(NumpadState.closing_decimal, n.currentState);
        n.onNegative();
        Assert.Equal(-12.5m, n.value);
        Assert.Same(NumpadState.flipping_sign_full_post_decimal, n.currentState);
        n.onDelete();
        n.onDelete();
        n.onDigit(Digit.k7);
        Assert.Equal(-127m, n.value);
    }

    [Fact]
    public void a_digit_that_would_pass_the_maximum_is_refused_and_a_set_value_is_edited_from_its_digits() {
        var n = new NumberController { value = 2.25m, maxValue = 30 };
        n.onDelete();
        Assert.Equal(2.2m, n.value);
        n.onDelete(); n.onDelete();
        n.onDigit(Digit.k4);
        Assert.Equal(24m, n.value);
        n.onDigit(Digit.k1);
        Assert.Equal(24m, n.value);
    }
}
