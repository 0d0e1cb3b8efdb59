/*
 * Checks the talk overlay: plain talks alternate between the Talk0 and Talk1 panels, showing the
 * speaker's Npc portrait and name, while tutorial talks and bubbles move their panels to set
 * heights.
 */
using UnityEngine;
using Xunit;

public class TalkTests : SceneTest
{
	[Fact]
	public void TalkPanelsAlternateAndLongTextIsShrunk()
	{
		Tap( "Talk ShowTalk 2 Hi" );
		Assert.True( Shown( "Talk/Talk0" ) && Shown( "Talk/bg" ) && Shown( "Talk/Talk0/bg/Npc2" ) );
		Assert.False( Shown( "Talk/Talk1" ) || Shown( "Talk/Talk0/bg/Npc0" ) );
		Assert.Equal( "Speaker 2" , Label( "Talk/Talk0/LabelName" ).text );
		Assert.Equal( 32 , Label( "Talk/Talk0/LabelInfo" ).fontSize );

		// Seventy-five characters, quoted as one argument, move the text to the other panel and
		// shrink its font from 32 to 24, using the label height measured from width and fontSize.
		Tap( "Talk ShowTalk 1 \"" + new string( 'a' , 75 ) + "\"" );
		Assert.True( Shown( "Talk/Talk1" ) && Shown( "Talk/Talk1/bg/Npc1" ) );
		Assert.False( Shown( "Talk/Talk0" ) || Shown( "Talk/Talk1/bg/Npc2" ) );
		Assert.Equal( 24 , Label( "Talk/Talk1/LabelInfo" ).fontSize );

		// A tutorial talk with true shows Speaker 4 with Talk0 at y -90; the next one switches to
		// Talk1 and leaves Talk0 at -170.
		Tap( "Talk ShowTutorialTalk \"Tap here\" true" );
		Assert.Equal( "Speaker 4" , Label( "Talk/Talk0/LabelName" ).text );
		Assert.Equal( -90 , GameObject.Find( "Talk/Talk0" ).transform.localPosition.y );
		Tap( "Talk ShowTutorialTalk Next" );
		Assert.True( Shown( "Talk/Talk1" ) );
		Assert.False( Shown( "Talk/Talk0" ) );
		Assert.Equal( -170 , GameObject.Find( "Talk/Talk0" ).transform.localPosition.y );

		// A bubble shows its text on Talk2 at y 72, and HideTalk closes every panel and the
		// background.
		Tap( "Talk ShowBubbleTalk 1,2,0 Hey" );
		Assert.True( Shown( "Talk/Talk2" ) );
		Assert.Equal( "Hey" , Label( "Talk/Talk2/Label" ).text );
		Assert.Equal( 72 , GameObject.Find( "Talk/Talk2" ).transform.localPosition.y );

		Tap( "Talk HideTalk" );
		Assert.False( Shown( "Talk/Talk0" ) || Shown( "Talk/Talk1" ) || Shown( "Talk/bg" ) );
	}
}
