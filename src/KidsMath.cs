using System;
using System.Collections.Generic;

public class KidsMath
{
    static Random random = new Random();

    // noofoperand numbers of noofdigits digits each, joined by one of the operators: "12 + 5 + 30".
    // For "-" and "/" the first number is made from the others, so the answer is whole, 0 or more,
    // and has the digits asked for.
    public string genarateExpression(int noofoperand, string noofdigits, string operators)
    {
        int digits = int.Parse(noofdigits);
        string op = operators[random.Next(operators.Length)].ToString();
        List<int> numbers = new List<int>();
        for (int i = 0; i < noofoperand; i++)
        {
            numbers.Add(number(digits));
        }
        if (op == "-" || op == "/")
        {
            numbers[0] = number(digits);
            for (int i = 1; i < noofoperand; i++)
            {
                numbers[0] = op == "-" ? numbers[0] + numbers[i] : numbers[0] * numbers[i];
            }
        }
        return string.Join(" " + op + " ", numbers);
    }

    int number(int digits)
    {
        return random.Next((int)Math.Pow(10, digits - 1), (int)Math.Pow(10, digits));
    }

    // Computes the expression from left to right.
    public int evaluate(string expression)
    {
        string[] parts = expression.Split(' ');
        int answer = int.Parse(parts[0]);
        for (int i = 1; i < parts.Length; i += 2)
        {
            int n = int.Parse(parts[i + 1]);
            switch (parts[i])
            {
                case "+": answer += n; break;
                case "-": answer -= n; break;
                case "*": answer *= n; break;
                case "/": answer /= n; break;
            }
        }
        return answer;
    }
}
