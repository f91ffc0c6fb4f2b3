using UnityEngine;
using Xunit;

public class QuestionWeaponsEndingsTests : SceneTest
{
    // Job 31: the three fields and the button feed Game_Control; an untouched field stays empty.
    [Theory]
    [InlineData("eyes", "Teeth", "HAIR", "level_gun")]
    [InlineData("pizza", "pizza", "pizza", "pizza")]
    [InlineData("eyes", "teeth", null, "level_wrong")]
    public void Answers_choose_the_next_level(string first, string second, string third, string level)
    {
        var control = Add<Game_Control>();
        control.Text1(first);
        control.Text2(second);
        if (third != null)
        {
            control.Text3(third);
        }
        control.Confirm();
        Assert.Equal(level, Active);
    }
}
