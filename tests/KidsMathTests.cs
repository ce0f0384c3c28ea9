/*
 * Tests KidsMath and Locale directly, with no scene: 300 expressions of three two-digit numbers
 * per operator are checked for whole, non-negative answers that match DataTable.Compute, and the
 * labels are checked for French and for another language.
 */
using System;
using System.Data;
using UnityEngine;
using Xunit;

public class KidsMathTests
{
    [Fact]
    public void EachOperatorGivesWholeAnswersAndTheDigitsAskedFor()
    {
        var kidsMath = new KidsMath();
        foreach (var op in new[] { "+", "-", "*", "/" })
        {
            bool made = op == "-" || op == "/";
            for (int i = 0; i < 300; i++)
            {
                string expression = kidsMath.genarateExpression(3, "2", op);
                string[] numbers = expression.Split(" " + op + " ");
                int answer = kidsMath.evaluate(expression);

                Assert.Equal(3, numbers.Length);
                // With one operator repeated, left-to-right order gives the same value as
                // Compute's precedence.
                Assert.Equal(Convert.ToDouble(new DataTable().Compute(expression, null)), answer);
                Assert.True(answer >= 0, expression);
                // The first number of "-" and "/" is made from the others and the answer, which has the digits instead.
                for (int n = made ? 1 : 0; n < numbers.Length; n++)
                    Assert.Equal(2, numbers[n].Length);
                // Trace for "-": first number 12, others 30 and 45, made first 12 + 30 + 45 = 87,
                // so "87 - 30 - 45" gives 12, two digits.
                if (made)
                    Assert.Equal(2, answer.ToString().Length);
            }
        }
    }

    [Fact]
    public void LabelsAreFrenchForFrenchAndEnglishForAnyOtherLanguage()
    {
        Locale.SetLanguage(SystemLanguage.French);
        Assert.Equal("Niveau", Locale.stringList["level"]);
        Locale.SetLanguage(SystemLanguage.Unknown);
        Assert.Equal("Level", Locale.stringList["level"]);
        Assert.Equal("OK", Locale.stringList["ok"]);
    }
}
