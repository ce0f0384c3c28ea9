/*
 * Runs one quiz level of five questions built by KidsMath from per-level operand and digit
 * settings kept in PlayerPrefs under keys ending in op_key. Update counts down each question's
 * timer and, after an answer, a two-second pause before the next question. Once questionCount
 * passes 5, it shows a win or lose popup, and popup buttons save stars, unlocks and a one-time
 * 100-coin reward. A hint or extra time costs 30 of the "earned_coins" balance; with fewer coins,
 * a 90-second wait runs instead. The static flags and timeLeft are shared with Purchaser, which
 * sets them after a coin purchase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class QuestionPageController : MonoBehaviour
{
    /// <summary>
    /// Set by onOK; while true, Update counts down delay and then moves on to the next question.
    /// </summary>
    bool isAnswered = false;
    bool isCorrect = false;
    /// <summary>
    /// Seconds left on the current question. It is static so Purchaser can set it to 15 after a
    /// purchase.
    /// </summary>
    public static float timeLeft;
    public Text timerText;
    public static string expression;
    public Text expressionText;
    public int answer = 0;
    public Text inputText;
    KidsMath kidsMath;
    public Text questionTextView;
    public Text scoreTextView;
    public Text LevelTextView;
    public Text clearTextView;
    public Text okTextView;
    public Text hintTextView;
    public Text questionCountText;
    public Text scoreText;
    public Text LevelText;
    public Button answerButton;

    /// <summary>
    /// Static, so its value survives the SceneManager reload of QuestionPage, and onPopupok's
    /// increment carries the next level into the fresh scene.
    /// </summary>
    public static int levelCount;
    /// <summary>
    /// Number of the question on screen, from 1 to 5. It becomes 6 once the fifth question is
    /// settled, and that ends the level in Update.
    /// </summary>
    int questionCount;
    int scoreCount;
    int noofoperand;
    string  noofdigits;
    string operators;
    public GameObject winpopup;
    public GameObject winpopuplevelcomplete;
    public GameObject hintpopup;
    public GameObject TradeCoinPopup;
    public GameObject Timeuppopup;
    public GameObject hintshownpopup;
    public GameObject LosePopup;
    public GameObject LevelCompletepopup;
    public Text totalcoin;
    public Text penalty;
    public Text remainingcoin;
    public Text noofcoins;
    public Text question;

    public float timeLimit = 30f;
    public AudioClip soundToPlay;
	AudioSource audio;
    AudioSource audioCoin;
    AudioSource audioTimeUp;
    AudioSource audioLesscoin;
    public AudioSource[] sounds;
    public Button moreTime;
    int coins;
    String op;
    public Text commentText;
    /// <summary>
    /// Stops the clap from replaying every frame while the win popup stays up.
    /// </summary>
    private bool playclap = true;
    /// <summary>
    /// Flags shared with Purchaser. nohint true lets the question timer run, timeup true lets
    /// onTimeUp fire, and playtimeup true lets its sound play.
    /// </summary>
    public static bool playtimeup = true;
    public static bool timeup = true;
    public static bool nohint = true;
    public Image plusboy;
    /// <summary>
    /// Seconds left of the wait that a player without 30 coins sits through instead of paying; it
    /// is set back to 90 whenever a wait starts.
    /// </summary>
    public float waitTime;
    public static bool isFirstTime = true;
    public Text wait;
    public static bool iswait;
    public Text hint;
    int firstrun;
    /// <summary>
    /// Chooses what the end of a wait grants: true shows the hint, and false, set by onMoreTime,
    /// grants 15 more seconds.
    /// </summary>
    public static bool forhint = true;
    public GameObject panelonpopup;
    public Text answerText;
    public bool levelcomplete = false;
    public string op_key;
    public int no_of_level;
    /// <summary>
    /// Every expression generated in this scene, kept so that generateExpression can compare each
    /// new one against them.
    /// </summary>
    public List<string> questionlist;
    public string ques;
    public Text showScoreText;

    /// <summary>
    /// Needs at least five AudioSource components on this object. Their order fixes which source
    /// plays for the clap (0), time-up (1), too few coins (3) and spending coins (4).
    /// </summary>
    void Awake()
    {
        Locale.SetLanguage(Application.systemLanguage);
        Debug.Log("local:" + Application.systemLanguage);
		sounds = GetComponents<AudioSource>();
		audio = sounds [0];
        audioTimeUp = sounds[1];
        audioLesscoin = sounds[3];
        audioCoin = sounds[4];
    }

	// Use this for initialization
	void Start ()
    {
        Debug.Log("level" + levelCount);
        levelcomplete = false;
        forhint = true;
        op_key = SelectOperator.select_op_text;
           // Level count for this operator key. onPopupok compares levelCount against it to decide
           // whether the last level has just been passed.
           no_of_level = PlayerPrefs.GetInt("level_count" + op_key);
        initializeText();
        firstrun = PlayerPrefs.GetInt("isfirstTime");

        // GetInt returns 0 for a missing key, so only the first run grants the 100 starting coins.
        // ResetScript deletes this key, which grants them again.
        if (firstrun == 0)
        {
            PlayerPrefs.SetInt("isfirstTime",1);
            PlayerPrefs.SetInt("earned_coins", 100); 
        }
        nohint = true;
        operators = SelectOperator.selected_operator;
        expressionText.text = string.Empty;
        inputText.text = string.Empty;
        answerText.text = "ANSWER";
        // Popups leave Time.timeScale at 0; setting it back to 1 keeps the timers moving after a
        // scene reload.
        Time.timeScale = 1;

        coins = PlayerPrefs.GetInt("earned_coins");
        kidsMath = new KidsMath();
        setLevel();
        
        timeLeft = timeLimit; 
        generateExpression();
        // generateExpression has already incremented the count, so it is set to 1 here to label
        // this first question "1/5".
        questionCount = 1;
        scoreCount = 0;
    }

    private void initializeText()
    {
        questionTextView.text = Locale.stringList["question"];
        LevelTextView.text = Locale.stringList["level"];
        scoreTextView.text = Locale.stringList["score"];
        okTextView.text = Locale.stringList["ok"];

    }

    // Update is called once per frame
    void Update ()
    {
        if (iswait == true)
        {
            // Example: waitTime 75.4 gives mi 1 and se Round(15.4) = 15, shown as "01:15". The
            // coins field is the value last read in Start, onHint or onMoreTime; it is not re-read
            // here.
            if (coins < 30)
            {
                waitTime -= Time.deltaTime;
                string minutes = string.Empty;
                string seconds = string.Empty;
                float mi = Mathf.Floor(waitTime / 60);
                float se = Mathf.Round(waitTime % 60);

                if (mi < 10)
                {
                    minutes = "0" + mi;
                }
                else
                {
                    minutes = mi.ToString();
                }
                if (se < 10)
                {
                    seconds = "0" + se;
                }
                else
                {
                    seconds = se.ToString();
                }
                wait.text = minutes + ":" + seconds;
            }

        }
        // When the wait expires, the popups close and the wait is rearmed at 90. forhint then
        // decides between showing the hint and granting 15 seconds with the time-up handlers
        // rearmed.
        if (waitTime <= 0)
        {
            hintpopup.SetActive(false);
            panelonpopup.SetActive(false);
            waitTime = 90;
            nohint = true;
            if (forhint == true)
            {
                showHint();
            }
            else
            {
                timeLeft = 15f;
                playtimeup = true;
                timeup = true;
                forhint = true;
                iswait = false;
            }
        }
        // The question timer moves only while nohint is true. Popups, the answer pause and the
        // hint flow set it to false to pause the timer.
        if (nohint)
        {
            timeLeft -= Time.deltaTime;
        }
        noofcoins.text = PlayerPrefs.GetInt("earned_coins").ToString();
        // After the fifth question the count is 6. timeScale 0 freezes deltaTime, but Update keeps
        // running, so this branch repeats every frame until a popup button acts.
        if (questionCount > 5)
        {
            nohint = false;
            Time.timeScale = 0;
            LevelText.text = levelCount.ToString();
            scoreText.text = scoreCount.ToString();

            // A perfect 5 shows the win popup, or the alternate one when "levelwin" for this level
            // and op_key is already 1. levelcomplete stops this branch once onPopupok has shown
            // the last-level popup.
            if (scoreCount == 5 && levelcomplete == false )
            {
                winpopup.SetActive(true);
                if (PlayerPrefs.GetInt("levelwin" + levelCount.ToString() + op_key) == 1)
                {
                    winpopup.SetActive(false);
                    winpopuplevelcomplete.SetActive(true);
                }
                else
                {
                    winpopup.SetActive(true);
                }
                panelonpopup.SetActive(true);
                clap();
                playclap = false;
                
            }
            else if (scoreCount < 5)
            {
                // For example, three correct answers show "score : 3/5".
                showScoreText.text = "score : " + scoreCount + "/5";
                LosePopup.SetActive(true);
                panelonpopup.SetActive(true);
            }

        }
        else if (questionCount <= 5)
        {
            LevelText.text = levelCount.ToString();
            questionCountText.text = questionCount.ToString() + "/5";
            scoreText.text = scoreCount.ToString();
            // After an answer, the overlay panel stays up for the two-second pause; then the next
            // question starts with a fresh 30-second timer.
            if (isAnswered)
            {
                delay -= Time.deltaTime;
                if (delay <= 0)
                {
                    generateExpression();
                    isAnswered = false;
                    isCorrect = false;
                    nohint = true;
                    timeLeft = 30f;
                    panelonpopup.SetActive(false);
                }
                else
                {
                    panelonpopup.SetActive(true);
                }
                
                
            }
        }
        if (timeLeft <= 0 )
        {
            // onTimeUp clears timeup, so the time-up popup opens once rather than every frame
            // while timeLeft stays at or below 0.
            if (timeup == true)
            {
                onTimeUp();
            }
        }
        else
        {
            string minutes = string.Empty;
            string seconds = string.Empty;
            // Example: 42.6 seconds left gives mi 0 and se 43, shown as "00:43".
            float mi = Mathf.Floor(timeLeft / 60);
            float se = Mathf.Round(timeLeft % 60);
            
            if (mi < 10)
            {
                minutes = "0" + mi;
            }
            else
            {
                minutes = mi.ToString();
            }
            if (se < 10)
            {
                seconds = "0" + se;
            }
            else
            {
                seconds = se.ToString();
            }
            timerText.text = minutes + ":" + seconds;
        }

            
	}

    public void clap()
    {
        if (playclap)
        {
            audio.Play();
        }
    }
    public void onOK()
    {
        isAnswered = true;
        checkAnswer();
    }

    void generateExpression()
    {
        // Every call advances the count, including calls from onTimeUpok, so a question that times
        // out still uses up one of the five.
        questionCount++;
        expression = kidsMath.genarateExpression(noofoperand, noofdigits, operators);
        // Compares the new expression with the stored ones and draws another on a match, resetting
        // the index after each redraw.
        for (int i = 0; i < questionlist.Count; i++)
        {
            while (expression == questionlist[i])
            {
                expression = kidsMath.genarateExpression(noofoperand, noofdigits, operators);
                i = 0;
            }

        }
        questionlist.Add(expression);
        expressionText.text = expression;
    }

    public static float delay;
    void checkAnswer()
    {

        // The comment text appears at full alpha at once, then fades out over the same two seconds
        // as the pause.
        commentText.CrossFadeAlpha(1f, 0f, false);

        answer = kidsMath.evaluate(expression);
        // Pauses the question timer during the post-answer pause.
        nohint = false;
        delay = 2f;
        // Input that does not parse as a whole number counts as wrong.
        if (int.TryParse(inputText.text, out int typed) && answer == typed)
        {
            scoreCount++;
            isCorrect = true;
            commentText.text = "Good!";
        }
        else
        {
            commentText.text = "Wrong!";
            Handheld.Vibrate();
        }
        commentText.CrossFadeAlpha(0f, 2f, false);
        
    }


    void setLevel()
    {
        // For example, level 3 reads "operandslvl3" followed by op_key.
        noofoperand = PlayerPrefs.GetInt("operandslvl"+levelCount+op_key);
        noofdigits = PlayerPrefs.GetString("digitslvl"+levelCount+op_key);
    }

    void saveLevelData()
    {
        
        // Only a perfect score unlocks the next level; the star key stores any score.
        if (scoreCount == 5)
        {
            PlayerPrefs.SetInt("lock" + (levelCount + 1).ToString() + op_key, 1);
        }
        PlayerPrefs.SetInt("star" + levelCount.ToString() + op_key, scoreCount);

    }
    public void onPopupok()
    {
        Time.timeScale = 1;
        nohint = true;

        winpopup.SetActive(false);
        winpopuplevelcomplete.SetActive(false);
        panelonpopup.SetActive(false);
        // The 100-coin bonus is paid once per level and op_key, because "levelwin" flips to 1 with
        // it and later replays pay nothing.
        if (PlayerPrefs.GetInt("levelwin" + levelCount.ToString() + op_key) == 0)
        {
            PlayerPrefs.SetInt("earned_coins", PlayerPrefs.GetInt("earned_coins") + 100);
            PlayerPrefs.SetInt("levelwin" + levelCount.ToString() + op_key, 1);
        }
        saveLevelData();
        // levelCount is static, so the reload starts the following level. Past no_of_level, the
        // final popup appears instead of a reload.
        levelCount++;
        if (levelCount > no_of_level)
        {
            levelcomplete = true;
            winpopup.SetActive(false);
            winpopuplevelcomplete.SetActive(false);
            LevelCompletepopup.SetActive(true);
            panelonpopup.SetActive(true);

        }
        else
        {
            SceneManager.LoadScene("QuestionPage");
        }
    }
    /// <summary>
    /// Pauses the timer and arms a 90-second wait. With 30 or more coins, the trade popup shows the
    /// cost, for example 100, 30 and 70 left. Otherwise the hint popup opens and the wait counts
    /// down.
    /// </summary>
    public void onHint()
    {
        coins = PlayerPrefs.GetInt("earned_coins");
        iswait = true;
        nohint = false;
        waitTime = 90;
        Debug.Log(coins);
        if (coins >= 30)
        {
            audioCoin.Play();
            Time.timeScale = 1;
            panelonpopup.SetActive(true);
            TradeCoinPopup.SetActive(true);
            totalcoin.text = coins.ToString();
            penalty.text = "30";
            remainingcoin.text = (coins - 30).ToString();
        }
        else if (coins < 30)
        {
            audioLesscoin.Play();
            Time.timeScale = 1;
            panelonpopup.SetActive(true);
            hintpopup.SetActive(true);
        }
    }

    public void onTradeCoin()
    {
        TradeCoinPopup.SetActive(false);
        // Uses the coins value read in onHint, takes 30 from it and saves the result before
        // showing the hint.
        coins = coins - 30;
        PlayerPrefs.SetInt("earned_coins", coins);
        showHint();
    }

    public void onTimeUp()
    {
        nohint = false;
        Time.timeScale = 0;
        panelonpopup.SetActive(true); 
        Timeuppopup.SetActive(true);
        if (playtimeup == true)
        {
            audioTimeUp.Play();
        }
        // Clearing both flags makes this run only once per expiry; onTimeUpok or a purchase sets
        // them back.
        playtimeup = false;
        timeup = false;
    }

    public void onTimeUpok()
    {
        playtimeup = true;
        timeup = true;
        Timeuppopup.SetActive(false);
        hintshownpopup.SetActive(false);
        panelonpopup.SetActive(false);
        Time.timeScale = 1;
        timeLeft = timeLimit;
        generateExpression();
        KeyboardController.input = string.Empty;
        answerText.text = "ANSWER";
        nohint = true;

    }
    /// <summary>
    /// Without 30 coins, a wait starts with forhint false, so its end or a purchase grants 15
    /// seconds. Otherwise 30 coins buy 15 seconds at once.
    /// </summary>
    public void onMoreTime()
    {
        Debug.Log("moreTIme"); 
        coins = PlayerPrefs.GetInt("earned_coins");
        if (coins < 30)
        {
            iswait = true;
            waitTime = 90;
            forhint = false;
            Time.timeScale = 1;
            Debug.Log("moreTime");
            panelonpopup.SetActive(true);
            hintpopup.SetActive(true);
            Timeuppopup.SetActive(false);
        }
        else
        {
            playtimeup = true;
            timeup = true;
            nohint = true;
            Time.timeScale = 1;
            Debug.Log("moreTime");
            timeLeft = 15f;
            coins = coins - 30;
            PlayerPrefs.SetInt("earned_coins", coins);
            Timeuppopup.SetActive(false);
            panelonpopup.SetActive(false);
        }
    }
    public void onCancel()
    {
        TradeCoinPopup.SetActive(false);
        // If timeup is still true, the cancel came from the hint flow while the question was
        // running, so play resumes. If it is false, time had already run out, so the next question
        // loads.
        if (timeup)
        {
            nohint = true;
            iswait = false;
            waitTime = 90;
            Time.timeScale = 1;
            hintpopup.SetActive(false);
            panelonpopup.SetActive(false);
        }
        else
        {
            onTimeUpok();
            hintpopup.SetActive(false);
            panelonpopup.SetActive(false);
            iswait = false;
        }
    }
    /// <summary>
    /// Shows the expression with its value and ends any pending wait; nohint true restarts the
    /// timer behind the popup.
    /// </summary>
    void showHint()
    {
        hintshownpopup.SetActive(true);    
        panelonpopup.SetActive(true);
        hint.text = expression + " = " + kidsMath.evaluate(expression);
        nohint = true;
        iswait = false;
    }


    public void onLose()
    {
        // LoadScene completes in a later frame, so the lines after it still run. Stars are written
        // only for levels never won, so a losing replay does not lower a saved result.
        SceneManager.LoadScene("LevelPage");
        if (PlayerPrefs.GetInt("levelwin" + levelCount.ToString() + op_key) == 0)
        {
            PlayerPrefs.SetInt("star" + levelCount.ToString() + op_key, scoreCount);
        }
        LosePopup.SetActive(false);
        panelonpopup.SetActive(false);
        Time.timeScale = 1;
    }

    public void onLevelCompleteok()
    {
        SceneManager.LoadScene("LevelPage");
        winpopup.SetActive(false);
        winpopuplevelcomplete.SetActive(false);
        LevelCompletepopup.SetActive(false);
        panelonpopup.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Same reward and save steps as onPopupok, but it returns to LevelPage instead of moving on to
    /// the next level.
    /// </summary>
    public void onwinback()
    {
        SceneManager.LoadScene("LevelPage");
        winpopup.SetActive(false);
        winpopuplevelcomplete.SetActive(false);
        if (PlayerPrefs.GetInt("levelwin" + levelCount.ToString() + op_key) == 0)
        {
            PlayerPrefs.SetInt("earned_coins", PlayerPrefs.GetInt("earned_coins") + 100);
            PlayerPrefs.SetInt("levelwin" + levelCount.ToString() + op_key, 1);
        }
        saveLevelData();
        Time.timeScale = 1;
    }

    public void onBack()
    {
        SceneManager.LoadScene("LevelPage");
    }


}
