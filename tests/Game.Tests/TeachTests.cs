/*
 * Round-trips the tutorial save across two starts. It completes the veteran HudHome step and keeps
 * the text of TeachInfoData.sav. It then starts again, writes that text back before any frame
 * runs, and checks that the choice and the step's completion come back while Matching stays
 * undone.
 */
using System.IO;
using NFramework;
using SelleRia;
using Xunit;

[Collection("Game")]
public class TeachTests
{
    [Fact]
    public void TutorialChoiceAndProgressAreSavedAndLoadedAtTheNextStart()
    {
        Boot.Start();
        // An Until whose condition already holds serves only to let start-up run.
        Boot.Until(() => true);
        Assert.Equal(TeachPlayerType.None, TeachManager.CurTeachPlayerType);

        TeachManager.SelectTeachState(TeachPlayerType.OldPlayerTeach);
        TeachStepBase home = TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.HudHome);
        TeachManager.TeachTrigger(E_TeachStepState.StartTeach, home, -1f);
        TeachManager.TeachTrigger(E_TeachStepState.EndTeach, home);
        string save = File.ReadAllText(FileTool.ConfigFileBasicPath + "TeachInfoData.sav");

        Boot.Start();
        FileTool.Write("TeachInfoData.sav", save);
        Boot.Until(() => true);
        Assert.Equal(TeachPlayerType.OldPlayerTeach, TeachManager.CurTeachPlayerType);
        Assert.True(TeachManager.CheckOneTeachIsComplete(TeachPlayerType.OldPlayerTeach, TeachStep.HudHome));
        Assert.False(TeachManager.CheckOneTeachIsComplete(TeachPlayerType.OldPlayerTeach, TeachStep.Matching));
    }
}
