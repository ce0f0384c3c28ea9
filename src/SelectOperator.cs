/*
 * Stores the player's operator choices in two static strings that later scenes read.
 * onSelectoperator saves selected_operator and loads LevelPage; selectoperator saves the string
 * that QuestionPageController uses as op_key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class SelectOperator : MonoBehaviour
{
    public static string selected_operator;
    public static string select_op_text;
    public GameObject PopUp;

	// Use this for initialization
	void Start ()
    {

    }


    // Update is called once per frame
    void Update ()
    {

	}

    public void openPoup()
    {
        PopUp.SetActive(true);
    }

    public void onSelectoperator(string op)
    {
            selected_operator = op; 
            PopUp.SetActive(false);
            SceneManager.LoadScene("LevelPage");


    }

    public void selectoperator(string op)
    {
        select_op_text = op;
    }

    public void selectorpopupcancel()
    {
        PopUp.SetActive(false);
    }
}
