/*
 * Clears saved progress after the player confirms in a popup that onReset opens. onYes deletes the
 * coin balance, the first-run flag and the lock, star and levelwin keys for each name in optext.
 * It does so for levels 1 up to that name's "level_count"; onno only closes the popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResetScript : MonoBehaviour
{
    public Text resetText;
    public GameObject resetpopup;
    public string[] optext = new string[]{"add","sub","mul","div"};
    

    public void onReset()
    {
         resetpopup.SetActive(true);
         Debug.Log(PlayerPrefs.GetInt("star1add"));

    }

    public void onYes()
    {
        
        resetText.CrossFadeAlpha(1f, 0f, false);
        // With this key gone, QuestionPageController's next Start grants the 100 starting coins
        // again.
        PlayerPrefs.DeleteKey("isfirstTime");
        PlayerPrefs.DeleteKey("earned_coins");
        for (int i = 0; i < optext.Length; i++)
        {
            Debug.Log("level_count" + optext[i]);
            for (int j = 0; j < PlayerPrefs.GetInt("level_count" + optext[i]); j++)
            {
                PlayerPrefs.DeleteKey("star1add");
                PlayerPrefs.DeleteKey("lock" + (j + 1).ToString() + optext[i]);
                PlayerPrefs.DeleteKey("star" + (j + 1).ToString() + optext[i]);
                PlayerPrefs.DeleteKey("levelwin" + (j + 1).ToString() + optext[i]);
              
            }

        }
        // Level 1 is reopened for the key built from selected_operator.
        PlayerPrefs.SetInt("lock1" + SelectOperator.selected_operator, 1);
        resetText.text = "Reset Successfully!";
        resetText.CrossFadeAlpha(0f, 2f, false);
        resetpopup.SetActive(false);
    }

    public void onno()
    {
        resetpopup.SetActive(false);
    }
}
