/*
 * Checks the rules that the job tests rest on through the same console session: how a run is
 * scored and which run is kept, that no level follows the last, how levels unlock, where paging
 * stops, the radio pair of input options and when a jump is allowed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, through the same example.
/// </summary>
public class Rules : Play
{
	[Fact]
	public void TheScoreHasATimeBonusUnderTheLimitAndOnlyABetterRunIsSaved ()
	{
		PlayLevel ();
		Do ("pass ring1", "pass ring2", "frames 27", "pass finish");
		// Two rings give 2000, plus the time bonus of 4950, for 6950.
		Assert.Equal (2000 + 5000 - 50, PlayerPrefs.GetInt ("level_1_score"));
		// With the finish only after 2200 frames the run earns just the 1000 of its ring. That is
		// below 6950, so the saved score and drop count stay as before.
		string end = Do ("frames 700", "click Restart", "frames", "pass ring1", "frames 2200", "pass finish", "frames 700", "show");
		Assert.Equal (1000, Menu._score);
		Assert.Contains ("label \"Total score: 1000\"", end);
		Assert.DoesNotContain ("New High Score!", end);
		Assert.Equal (6950, PlayerPrefs.GetInt ("level_1_score"));
		Assert.Equal (2, PlayerPrefs.GetInt ("level_1_drop"));
	}

	[Fact]
	public void ThereIsNoNextLevelAfterTheLast ()
	{
		// A score on level 39 opens level 40, which is on season 2's second page.
		PlayerPrefs.SetInt ("level_39_score", 1);
		Do ("click Play Game", "frames", "click Season 2", "frames", "swipe -300", "frames 60", "click 40", "frames");
		Assert.DoesNotContain ("Next level", Do ("pass finish", "frames 700", "show"));
	}

	[Fact]
	public void ALevelOpensOnceTheOneBeforeItHasAScore ()
	{
		PlayerPrefs.SetInt ("level_3_score", 10);
		PlayerPrefs.SetInt ("level_6_score", 10);
		string page = Do ("click Play Game", "frames", "click Season 1", "frames", "show");
		foreach (string open in new[] { "1", "4", "7" })
			Assert.Contains ("button \"" + open + "  /", page);
		// Only the first level and the levels right after a scored one are open: 1, 4 and 7, plus
		// seven locks, make ten buttons.
		Assert.Equal (7, page.Split ('\n').Count (l => l.StartsWith ("button \"btn_lock\"")));
		page = Do ("click << Back", "frames", "click Season 2", "frames", "show");
		// Level 21 opens without a score on level 20, so a season's first level is always open,
		// and nine locks fill the rest of the page.
		Assert.Contains ("button \"21  /", page);
		Assert.Equal (9, page.Split ('\n').Count (l => l.StartsWith ("button \"btn_lock\"")));
	}

	[Fact]
	public void PagingStaysPutAtTheFirstAndTheLastPage ()
	{
		Do ("click Play Game", "frames", "swipe -300", "frames 60");
		// The season screen has one page, so a swipe leaves icon1 at x 104.
		Assert.Contains ("button \"icon1\" (104,", Do ("show"));
		// Neither a right swipe on the first page nor a short -30 swipe moves off list1.
		Do ("click Season 1", "frames", "swipe 300", "frames 60", "swipe -30", "frames 60");
		Assert.Contains ("texture \"list1\" (0, 0,", Do ("show"));
		Do ("click << Back", "frames", "click Season 2", "frames", "swipe -300", "frames 60", "swipe -300", "frames 60");
		Assert.Contains ("texture \"list4\" (0, 0,", Do ("show"));
	}

	[Fact]
	public void InputOptionsActAsARadioPair ()
	{
		Do ("click Options", "frames");
		// Clicking the input that is already on keeps it on.
		Assert.Contains ("toggle on \"Accelerometer\"", Do ("click Accelerometer", "frames", "show"));
		string screen = Do ("click Touch-button", "frames", "show");
		Assert.Contains ("toggle off \"Accelerometer\"", screen);
		Assert.Contains ("toggle on \"Touch-button\"", Do ("click Touch-button", "frames", "show"));
		screen = Do ("click Accelerometer", "frames", "show");
		Assert.Contains ("toggle on \"Accelerometer\"", screen);
		Assert.Contains ("toggle off \"Touch-button\"", screen);
	}

	[Fact]
	public void AJumpNeedsAListedSurfaceAndGroundUnderTheBall ()
	{
		PlayLevel ();
		Rigidbody ball = GameObject.Find ("bounce").GetComponent<Rigidbody> ();
		// A hit on block does not allow a jump.
		Do ("touch 600 300", "hit block");
		Assert.Equal (0, ball.velocity.y);
		// At height 5 there is no ground under the ball, so a hit on Plane does not allow a jump.
		ball.transform.position = new Vector3 (0, 5, 0);
		Do ("hit Plane");
		Assert.Equal (0, ball.velocity.y);
		ball.transform.position = new Vector3 (0, 0.6f, 0);
		Do ("hit ring1");
		// Close to the ground, a hit on ring1 is enough for a jump of 7.
		Assert.Equal (7, ball.velocity.y);
	}
}
