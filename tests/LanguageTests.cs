/*
 * Checks that StatementContent, fed an XML table of languages, returns the current language's
 * text, falls back to the default language for an id the current one lacks and returns an empty
 * string when no language has it.
 */
using MLan;
using UnityEngine;
using Xunit;

public class LanguageTests
{
    [Fact]
    public void StatementFallsBackToEnglishForAnIdTheLanguageLacks()
    {
        var content = new StatementContent();
        content.OnInit(new TextAsset(
            "<languages>" +
            "<language lan_id=\"10\" title=\"English\"><!-- answers --><s id=\"1\" value=\"Yes\"/><s id=\"2\" value=\"No\"/></language>" +
            "<language lan_id=\"40\" title=\"Chinese\"><s id=\"1\" value=\"是\"/></language>" +
            "</languages>"));
        content.SetDefaultLanguage(10);
        content.OnLanguageChanged(40);

        Assert.Equal("是", content.GetStatement(1));
        Assert.Equal("No", content.GetStatement(2));
        Assert.Equal(string.Empty, content.GetStatement(3));
    }
}
