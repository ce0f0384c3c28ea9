/*
 * Defines string constants for saved-progress keys covering ten levels and four arithmetic
 * symbols. Each key joins "lock" or "star", a level number from 1 to 10 and one of +, -, * or /.
 * That is the same shape as the keys QuestionPageController builds from "lock" or "star", a level
 * and op_key, whenever op_key holds that symbol. The class has no methods; it only groups these
 * names and the coin-balance key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class PrefrencesScripts : MonoBehaviour
{
    
	/// <summary>
	/// Lock keys for the + symbol. QuestionPageController writes 1 to the key of level n+1 when
	/// level n ends with all five answers right, so a value of 1 marks that level as open.
	/// </summary>
	public const string LEVEL1LOCKPLUS = "lock1+";
	public const string LEVEL2LOCKPLUS = "lock2+";
	public const string LEVEL3LOCKPLUS = "lock3+";
	public const string LEVEL4LOCKPLUS = "lock4+";
	public const string LEVEL5LOCKPLUS = "lock5+";
	public const string LEVEL6LOCKPLUS = "lock6+";
	public const string LEVEL7LOCKPLUS = "lock7+";
	public const string LEVEL8LOCKPLUS = "lock8+";
	public const string LEVEL9LOCKPLUS = "lock9+";
	public const string LEVEL10LOCKPLUS = "lock10+";
	
	
	/// <summary>
	/// Star keys hold the score out of five from the last finished run of the level. saveLevelData
	/// writes them, and so does onLose, but only for levels never won.
	/// </summary>
	public const string LEVEL1STARPLUS = "star1+";
	public const string LEVEL2STARPLUS = "star2+";
	public const string LEVEL3STARPLUS = "star3+";
	public const string LEVEL4STARPLUS = "star4+";
	public const string LEVEL5STARPLUS = "star5+";
	public const string LEVEL6STARPLUS = "star6+";
	public const string LEVEL7STARPLUS = "star7+";
	public const string LEVEL8STARPLUS = "star8+";
	public const string LEVEL9STARPLUS = "star9+";
	public const string LEVEL10STARPLUS = "star10+";
	

	
	/// <summary>
	/// Lock keys for the - symbol; only the final character differs from the + group.
	/// </summary>
	public const string LEVEL1LOCKMINUS = "lock1-";
	public const string LEVEL2LOCKMINUS = "lock2-";
	public const string LEVEL3LOCKMINUS = "lock3-";
	public const string LEVEL4LOCKMINUS = "lock4-";
	public const string LEVEL5LOCKMINUS = "lock5-";
	public const string LEVEL6LOCKMINUS = "lock6-";
	public const string LEVEL7LOCKMINUS = "lock7-";
	public const string LEVEL8LOCKMINUS = "lock8-";
	public const string LEVEL9LOCKMINUS = "lock9-";
	public const string LEVEL10LOCKMINUS = "lock10-";
	
	/// <summary>
	/// Star keys for the - symbol, following the same pattern.
	/// </summary>
	public const string LEVEL1STARMINUS = "star1-";
	public const string LEVEL2STARMINUS = "star2-";
	public const string LEVEL3STARMINUS = "star3-";
	public const string LEVEL4STARMINUS = "star4-";
	public const string LEVEL5STARMINUS = "star5-";
	public const string LEVEL6STARMINUS = "star6-";
	public const string LEVEL7STARMINUS = "star7-";
	public const string LEVEL8STARMINUS = "star8-";
	public const string LEVEL9STARMINUS = "star9-";
	public const string LEVEL10STARMINUS = "star10-";
	
	
	
	/// <summary>
	/// Lock keys for the * symbol, same pattern.
	/// </summary>
	public const string LEVEL1LOCKMUL = "lock1*";
	public const string LEVEL2LOCKMUL = "lock2*";
	public const string LEVEL3LOCKMUL = "lock3*";
	public const string LEVEL4LOCKMUL = "lock4*";
	public const string LEVEL5LOCKMUL = "lock5*";
	public const string LEVEL6LOCKMUL = "lock6*";
	public const string LEVEL7LOCKMUL = "lock7*";
	public const string LEVEL8LOCKMUL = "lock8*";
	public const string LEVEL9LOCKMUL = "lock9*";
	public const string LEVEL10LOCKMUL = "lock10*";
	
	public const string LEVEL1STARMUL = "star1*";
	public const string LEVEL2STARMUL = "star2*";
	public const string LEVEL3STARMUL = "star3*";
	public const string LEVEL4STARMUL = "star4*";
	public const string LEVEL5STARMUL = "star5*";
	public const string LEVEL6STARMUL = "star6*";
	public const string LEVEL7STARMUL = "star7*";
	public const string LEVEL8STARMUL = "star8*";
	public const string LEVEL9STARMUL = "star9*";
	public const string LEVEL10STARMUL = "star10*";
	
	
	
	/// <summary>
	/// Lock keys for the / symbol, same pattern.
	/// </summary>
	public const string LEVEL1LOCKDIV = "lock1/";
	public const string LEVEL2LOCKDIV = "lock2/";
	public const string LEVEL3LOCKDIV = "lock3/";
	public const string LEVEL4LOCKDIV = "lock4/";
	public const string LEVEL5LOCKDIV = "lock5/";
	public const string LEVEL6LOCKDIV = "lock6/";
	public const string LEVEL7LOCKDIV = "lock7/";
	public const string LEVEL8LOCKDIV = "lock8/";
	public const string LEVEL9LOCKDIV = "lock9/";
	public const string LEVEL10LOCKDIV = "lock10/";
	
	public const string LEVEL1STARDIV = "star1/";
	public const string LEVEL2STARDIV = "star2/";
	public const string LEVEL3STARDIV = "star3/";
	public const string LEVEL4STARDIV = "star4/";
	public const string LEVEL5STARDIV = "star5/";
	public const string LEVEL6STARDIV = "star6/";
	public const string LEVEL7STARDIV = "star7/";
	public const string LEVEL8STARDIV = "star8/";
	public const string LEVEL9STARDIV = "star9/";
	public const string LEVEL10STARDIV = "star10/";


	/// <summary>
	/// Must stay equal to the "earned_coins" literal, because QuestionPageController and Purchaser
	/// both reach the coin balance through that string rather than through this constant.
	/// </summary>
	public const string EARNEDCOINS = "earned_coins";


}
