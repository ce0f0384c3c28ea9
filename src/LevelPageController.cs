/*
 * Writes each level's operand count and digit count to PlayerPrefs under keys ending in the chosen
 * operator's text when the level page starts, and on a level pick passes the number to
 * QuestionPageController and asks for the question scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelPageController : MonoBehaviour
{
    // Each level's numbers and their digits, the same for every operator.
    public int[] operands = new int[] { 2, 2, 3, 3, 3, 2, 2, 2, 3, 3 };
    public string[] digits = new string[] { "1", "1", "1", "1", "1", "2", "2", "2", "2", "2" };

    // Use this for initialization
    void Start ()
    {
        string op = SelectOperator.select_op_text;
        PlayerPrefs.SetInt("level_count" + op, operands.Length);
        for (int i = 0; i < operands.Length; i++)
        {
            // Keys count levels from 1, so with select_op_text "add" index 0 writes
            // operandslvl1add = 2 and digitslvl1add = "1".
            PlayerPrefs.SetInt("operandslvl" + (i + 1) + op, operands[i]);
            PlayerPrefs.SetString("digitslvl" + (i + 1) + op, digits[i]);
        }
    }

    public void onSelectLevel(int level)
    {
        QuestionPageController.levelCount = level;
        SceneManager.LoadScene("QuestionPage");
    }
}
