/*
 * Keeps one static table of UI labels, filled by SetLanguage: French for SystemLanguage.French and
 * English for any other language; stringList is null until SetLanguage runs.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Locale
{
    public static Dictionary<string, string> stringList;

    public static void SetLanguage(SystemLanguage language)
    {
        if (language == SystemLanguage.French)
        {
            // Only the level and ok labels differ between the two tables.
            stringList = new Dictionary<string, string>
            {
                { "question", "Question" }, { "level", "Niveau" }, { "score", "Score" }, { "ok", "Valider" }
            };
        }
        else
        {
            stringList = new Dictionary<string, string>
            {
                { "question", "Question" }, { "level", "Level" }, { "score", "Score" }, { "ok", "OK" }
            };
        }
    }
}
