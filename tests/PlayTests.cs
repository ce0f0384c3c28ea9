/*
 * Plays whole games through Example's command loop and checks what reaches the screen and
 * PlayerPrefs: choosing an operator and a level, winning, losing, running out of time, no repeated
 * question and resetting progress. Each test starts from the fresh launch Game's constructor
 * restores, reading texts and popups from the objects Example made for the scripts' public fields.
 * Answer types the DataTable value of the shown expression, with a 1 appended when wrong, clicks
 * onOK and waits 2.5 s.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
    [Fact]
    public void ChoosingAnOperatorLoadsTheLevelPage()
    {
        // Example creates GameObject fields inactive, so a popup shows only after a script
        // activates it.
        Run("click SelectOperator.openPoup");
        Assert.True(Shown("PopUp"));
        Run("click SelectOperator.selectorpopupcancel");
        Assert.False(Shown("PopUp"));

        Run("click SelectOperator.openPoup", "click SelectOperator.selectoperator sub", "click SelectOperator.onSelectoperator -");
        Assert.Equal("LevelPage", game.scene);
        Assert.Equal("-", SelectOperator.selected_operator);
        Assert.Equal("sub", SelectOperator.select_op_text);
        // The level page's Start writes level_count plus the operator text: 10 for sub, one per
        // entry in operands.
        Assert.Equal(10, PlayerPrefs.GetInt("level_countsub"));
    }

    [Fact]
    public void PickingALevelStartsItsQuestions()
    {
        // Index 5 of LevelPageController's tables is 2 operands of "2" digits, hence two two-digit
        // numbers below.
        Level(6, "*", "mul");
        Run("wait 0.1");
        Assert.Equal("QuestionPage", game.scene);
        Assert.Matches(@"^\d\d \* \d\d$", Text("expressionText"));
        Assert.Equal("6", Text("LevelText"));
        Assert.Equal("1/5", Text("questionCountText"));
        Assert.Equal("100", Text("noofcoins"));
        Assert.Equal("Level", Text("LevelTextView"));
    }

    [Fact]
    public void FiveRightWinTheLevelAndPayOnce()
    {
        Level(1);
        // scripts[1] is QuestionPageHeader, the second type Example lists for the question scene.
        float x = game.scripts[1].transform.position.x;
        for (int i = 0; i < 5; i++)
        {
            Answer(true);
            Assert.Equal("Good!", Text("commentText"));
        }
        Assert.NotEqual(x, game.scripts[1].transform.position.x);
        Assert.True(Shown("winpopup"));
        Assert.False(Shown("winpopuplevelcomplete"));
        Assert.Contains("AudioSource.Play: clap", log.ToString());

        Run("click QuestionPageController.onPopupok");
        // A first win pays 100 (100 to 200), unlocks level 2 and records 5 stars, one per right
        // answer.
        Assert.Equal(200, PlayerPrefs.GetInt("earned_coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("lock2add"));
        Assert.Equal(5, PlayerPrefs.GetInt("star1add"));
        Assert.Equal("QuestionPage", game.scene);
        Assert.Equal(2, QuestionPageController.levelCount);

        // Won before: no second pay.
        Run("click QuestionPageController.onBack", "click LevelPageController.onSelectLevel 1");
        for (int i = 0; i < 5; i++)
            Answer(true);
        // A second win of the same level shows a different popup.
        Assert.True(Shown("winpopuplevelcomplete"));
        Run("click QuestionPageController.onPopupok");
        Assert.Equal(200, PlayerPrefs.GetInt("earned_coins"));
    }

    [Fact]
    public void NoQuestionOfALevelIsRepeated()
    {
        // One one-digit number a question: nine in all, so that a repeat soon shows.
        Run("click SelectOperator.selectoperator add", "click SelectOperator.onSelectoperator +");
        for (int play = 0; play < 30; play++)
        {
            // Returning through onBack reloads the level page, whose Start writes operandslvl1add
            // back to 2, so each play sets it to 1 again.
            PlayerPrefs.SetInt("operandslvl1add", 1);
            Run("click LevelPageController.onSelectLevel 1");
            var questions = new HashSet<string>();
            for (int i = 0; i < 5; i++)
            {
                questions.Add(Text("expressionText"));
                Answer(true);
            }
            // number(1) draws from 1 to 9, so five distinct questions in a row show no repeat
            // within a level.
            Assert.Equal(5, questions.Count);
            Run("click QuestionPageController.onBack");
        }
    }

    [Fact]
    public void WinningTheLastLevelCompletesTheOperator()
    {
        Level(10);
        // Level 10 is index 9: 3 operands of 2 digits.
        Assert.Matches(@"^\d\d \+ \d\d \+ \d\d$", Text("expressionText"));
        for (int i = 0; i < 5; i++)
            Answer(true);
        Run("click QuestionPageController.onPopupok");
        // The win of the last of the 10 levels shows LevelCompletepopup instead of winpopup.
        Assert.True(Shown("LevelCompletepopup"));
        Assert.False(Shown("winpopup"));
        Assert.Equal("QuestionPage", game.scene);
        Run("click QuestionPageController.onLevelCompleteok");
        Assert.Equal("LevelPage", game.scene);
    }

    [Fact]
    public void FewerThanFiveRightLoseTheLevel()
    {
        Level(1, "/", "div");
        Answer(true);
        Assert.Equal("Good!", Text("commentText"));
        for (int i = 0; i < 4; i++)
            Answer(false);
        Assert.Equal("Wrong!", Text("commentText"));
        Assert.Contains("Handheld.Vibrate", log.ToString());
        Assert.True(Shown("LosePopup"));
        Assert.False(Shown("winpopup"));
        // Stars follow right answers here as well: 1 right gives the score 1/5 and, below,
        // star1div = 1.
        Assert.Equal("score : 1/5", Text("showScoreText"));

        Run("click QuestionPageController.onLose");
        Assert.Equal(1, PlayerPrefs.GetInt("star1div"));
        Assert.Equal(0, PlayerPrefs.GetInt("lock2div"));
        Assert.Equal("LevelPage", game.scene);
    }

    [Fact]
    public void TimeUpMovesToTheNextQuestion()
    {
        Level(1);
        // After 29 s of the 30 s question timer, 00:01 is left and time is not yet up.
        Run("wait 29");
        Assert.Equal("00:01", Text("timerText"));
        Assert.False(Shown("Timeuppopup"));
        Run("wait 1.5");
        Assert.True(Shown("Timeuppopup"));
        Assert.Contains("AudioSource.Play: timeup", log.ToString());

        Run("click QuestionPageController.onTimeUpok", "wait 0.1");
        Assert.False(Shown("Timeuppopup"));
        Assert.Equal("2/5", Text("questionCountText"));
        // The next question's timer starts again from 30 s.
        Assert.Equal("00:30", Text("timerText"));

        Run("click QuestionPageController.onBack");
        Assert.Equal("LevelPage", game.scene);
    }

    [Fact]
    public void ResetDeletesEveryOperatorsProgress()
    {
        Level(1, "-", "sub");
        for (int i = 0; i < 5; i++)
            Answer(true);
        Run("click QuestionPageController.onPopupok", "click QuestionPageController.onBack");
        // Progress under another operator's keys, to show that reset deletes it as well.
        PlayerPrefs.SetInt("level_countadd", 10);
        PlayerPrefs.SetInt("star3add", 4);

        Run("click ResetScript.onReset");
        Assert.True(Shown("resetpopup"));
        Run("click ResetScript.onno");
        Assert.False(Shown("resetpopup"));
        Assert.Equal(200, PlayerPrefs.GetInt("earned_coins"));

        Run("click ResetScript.onReset", "click ResetScript.onYes");
        Assert.False(Shown("resetpopup"));
        Assert.Equal("Reset Successfully!", Text("resetText"));
        foreach (var key in new[] { "earned_coins", "isfirstTime", "lock2sub", "star1sub", "levelwin1sub", "star3add" })
            Assert.Equal(0, PlayerPrefs.GetInt(key));
        // After a reset lock1- reads 1, while keys built from operator text such as lock2sub and
        // star3add read 0.
        Assert.Equal(1, PlayerPrefs.GetInt("lock1-"));
    }
}
