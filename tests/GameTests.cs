/*
 * Each test drives the game from the title through Play's tap, press and wait commands and checks
 * what the show command prints: the Stage, Time, Bar, Score, Hints and buttons lines, and the tile
 * grid. PlayerPrefs values set after Load and before the Continue press act as a saved game. The
 * timer figures used below follow one pattern: 240 seconds at stage 1, 5 fewer per stage, 90 at
 * level 49, a 5-second cost for a wrong tap, and a minute more on boards dealt after a time out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game's jobs, played through the start's scene and commands.
public class GameTests
{
	[Fact]
	public void TapOnTitleShowsModeMenu() {
		Play.Load();
		string title = Play.Do("show");
		// The title shows a HighScore line and no mode buttons; Read returns null once a line is
		// gone, which is how the menu is seen to replace the title.
		Assert.Equal("0", Play.Read(title, "HighScore"));
		Assert.DoesNotContain("NewGame", title);
		// Tapping the screen middle, 640 by 360, leaves the title for the mode menu.
		string menu = Play.Do("tap 640 360", "show");
		Assert.Equal("NewGame Continue HardMode Campaign", Play.Read(menu, "buttons"));
		Assert.Null(Play.Read(menu, "HighScore"));
	}

	[Fact]
	public void NewGameDealsFullBoardOfPairs() {
		// Start covers Load, the title tap, the mode press and a 3-second wait for the tiles to
		// settle, so the board is dealt but the timer has not started.
		Play.Start("NewGame");
		string shown = Play.Do("show");
		Assert.Equal("Stage 1", Play.Read(shown, "Stage"));
		Assert.Equal("04 : 00", Play.Read(shown, "Time"));
		Assert.Equal("5", Play.Read(shown, "Hints"));
		Assert.Equal("Ready Pause Hint", Play.Read(shown, "buttons"));
		// Six rows of 14 give 84 cells, all filled, and each sprite name must appear an even
		// number of times so the board can be cleared in pairs.
		string[][] grid = Play.Grid(shown);
		Assert.Equal(6, grid.Length);
		Assert.All(grid, row => Assert.Equal(14, row.Length));
		Assert.All(Play.Tiles(shown).GroupBy(name => name), group => Assert.True(group.Count() % 2 == 0, group.Key));
		Assert.Equal(84, Play.Tiles(shown).Count);
	}

	[Fact]
	public void ContinueRestoresSavedLevelScoreAndHints() {
		Play.Load();
		// These values take effect on the Continue press, so they are set after Load has opened an
		// empty store.
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetFloat("Score", 500);
		PlayerPrefs.SetInt("SaveHint", 2);
		string shown = Play.Do("tap 640 360", "press Continue", "show");
		Assert.Equal("Stage 3", Play.Read(shown, "Stage"));
		Assert.Equal("500", Play.Read(shown, "Score"));
		Assert.Equal("2", Play.Read(shown, "Hints"));
		// Time drops 5 seconds a stage: stage 3 gets 240 - 2 x 5 = 230 seconds, shown as 03 : 50.
		Assert.Equal("03 : 50", Play.Read(shown, "Time"));
	}

	[Fact]
	public void ContinueAndReplayAtLevel49KeepNinetySeconds() {
		Play.Load();
		PlayerPrefs.SetInt("Level", 49);
		// By the 5-second rule level 49 would get 240 - 48 x 5 = 0 seconds, yet the timer shows
		// 90, and the Replay path below must give the same 90; Ready leaves the buttons once the
		// timer runs.
		string shown = Play.Do("tap 640 360", "press Continue", "wait 3", "press Ready", "wait 1", "show");
		Assert.Equal("01 : 30", Play.Read(shown, "Time"));
		Assert.Equal("Pause Hint", Play.Read(shown, "buttons"));
		string replay = Play.Do("press Pause", "press Replay", "wait 3", "press Ready", "wait 1", "show");
		Assert.Equal("01 : 30", Play.Read(replay, "Time"));
		Assert.Equal("Pause Hint", Play.Read(replay, "buttons"));
	}

	[Fact]
	public void HardModeTogglesBoardSize() {
		Play.Load();
		// HardMode is a toggle on the menu: the first press shows the HARD MODE line and deals 7
		// by 16 boards, the second removes the line and brings back 6 by 14.
		string on = Play.Do("tap 640 360", "press HardMode", "show");
		Assert.Equal("HARD MODE", Play.Read(on, "HardModeOn"));
		string[][] hard = Play.Grid(Play.Do("press NewGame", "wait 3", "show"));
		Assert.Equal(7, hard.Length);
		Assert.All(hard, row => Assert.Equal(16, row.Length));
		string off = Play.Do("press Pause", "press Menu", "tap 640 360", "press HardMode", "show");
		Assert.Null(Play.Read(off, "HardModeOn"));
		string[][] easy = Play.Grid(Play.Do("press NewGame", "wait 3", "show"));
		Assert.Equal(6, easy.Length);
		Assert.All(easy, row => Assert.Equal(14, row.Length));
	}

	[Fact]
	public void ReadyStartsTheTimer() {
		Play.Start("NewGame");
		// Before Ready the timer stands still, so 6 seconds leave the bar full; after Ready, 6 of
		// 240 seconds is 2.5 percent, leaving 97.5%.
		Assert.Equal("100%", Play.Read(Play.Do("wait 6", "show"), "Bar"));
		string shown = Play.Do("press Ready", "wait 6", "show");
		Assert.Equal("97.5%", Play.Read(shown, "Bar"));
		Assert.Equal("Pause Hint", Play.Read(shown, "buttons"));
	}

	[Fact]
	public void JoinablePairIsRemovedWithLineAndScore() {
		Play.Start("NewGame");
		Play.Do("press Ready");
		// Joinable asks the game's own search, so the pair is one the game accepts at that moment.
		var pair = Play.Joinable();
		string shown = Play.Tap(pair[0]) + Play.Tap(pair[1]) + Play.Do("show");
		// One pair is worth 100 points; the connecting line shows at once and is gone, with both
		// tiles, after 0.2 seconds, leaving 82.
		Assert.Equal("100", Play.Read(shown, "Score"));
		Assert.Contains("line1 from ", shown);
		Assert.Equal(82, Play.Tiles(Play.Do("wait 0.2", "show")).Count);
		Assert.DoesNotContain("line1 from ", Play.Do("show"));
	}

	[Fact]
	public void WrongPairOrSameTileTwiceCostsFiveSecondsAndReleasesTiles() {
		Play.Start("NewGame");
		Play.Do("press Ready");
		Item first = Object.FindObjectsOfType<Item>().First();
		// A tile with another id can't match the first, whatever the path.
		Item other = Object.FindObjectsOfType<Item>().First(t => t._idItem != first._idItem);
		string selected = Play.Tap(new Vector2(first._i, first._j)) + Play.Do("show");
		// A selected tile prints with a trailing asterisk.
		Assert.Single(Play.Tiles(selected), name => name.EndsWith("*"));
		string wrong = Play.Tap(new Vector2(other._i, other._j)) + Play.Do("wait 0.1", "show");
		// The wrong tap costs 5 seconds: 240 - 5 - 0.1 = 234.9 seconds left, about 97.9% of 240,
		// and the selection is cleared.
		Assert.Equal("97.9%", Play.Read(wrong, "Bar"));
		Assert.DoesNotContain(Play.Tiles(wrong), name => name.EndsWith("*"));
		// Tapping one tile twice counts as a wrong pair too: about 10.2 seconds are gone now,
		// 229.8 of 240 or 95.7%, and no tile is removed nor score given.
		string twice = Play.Tap(new Vector2(first._i, first._j)) + Play.Tap(new Vector2(first._i, first._j)) + Play.Do("wait 0.1", "show");
		Assert.Equal("95.7%", Play.Read(twice, "Bar"));
		Assert.Equal(84, Play.Tiles(twice).Count);
		Assert.Equal("0", Play.Read(twice, "Score"));
	}

	[Fact]
	public void TimeOutShowsTimeOutPanelAndKeepsHighScore() {
		Play.Start("NewGame");
		Play.Do("press Ready");
		var pair = Play.Joinable();
		Play.Tap(pair[0]);
		Play.Tap(pair[1]);
		// Waiting 241 seconds runs past the 240-second timer; the 100 points from the one pair
		// become the high score shown back on the title.
		string shown = Play.Do("wait 241", "show");
		Assert.Equal("Pause Hint Replay Next Menu", Play.Read(shown, "buttons"));
		Assert.Equal("0%", Play.Read(shown, "Bar"));
		Assert.Contains("sound soundLose", shown);
		Assert.Equal("100", Play.Read(Play.Do("press Menu", "show"), "HighScore"));
	}

	[Fact]
	public void ClearingTheBoardTurnsTimeIntoScoreSavesAndShowsVictory() {
		Play.Start("NewGame");
		Play.Do("press Ready");
		// ClearBoard matches pairs the game's search finds until none is left, waiting after each
		// for the tiles to settle.
		Play.ClearBoard();
		string shown = Play.Do("wait 3", "show");
		Assert.Equal("Pause Hint Next Replay Menu", Play.Read(shown, "buttons"));
		Assert.Empty(Play.Tiles(shown));
		float score = float.Parse(Play.Read(shown, "Score"));
		// 84 tiles make 42 pairs at 100 each, 4200, and the time left is added in steps of 20, so
		// the excess is a nonzero multiple of 20.
		Assert.True(score > 4200 && (score - 4200) % 20 == 0, "42 pairs, then 20 a frame of the time left");
		// Winning stage 1 saves stage 2 as the level to continue and the final score as both Score
		// and HighScore.
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(score, PlayerPrefs.GetFloat("Score"));
		Assert.Equal(score, PlayerPrefs.GetFloat("HighScore"));
	}

	[Fact]
	public void HintLowersCountAndBordersJoinablePair() {
		Play.Start("NewGame");
		string shown = Play.Do("press Ready", "press Hint", "show");
		Assert.Equal("4", Play.Read(shown, "Hints"));
		var pair = Play.Joinable();
		// Each border is expected at the rounded screen pixel of its tile, border1 on the first
		// cell the search returns; this relies on the search after Hint returning the same pair
		// the hint marked.
		foreach (string border in new[] { "border1", "border2" }) {
			Vector3 p = Play.Pixel(pair[border == "border1" ? 0 : 1]);
			Assert.Contains(border + " (border) at " + System.Math.Round(p.x) + ", " + System.Math.Round(p.y), shown);
		}
		// A second Hint while one is shown costs nothing, so the count stays at 4.
		Assert.Equal("4", Play.Read(Play.Do("press Hint", "show"), "Hints"));
	}

	[Fact]
	public void HintDoesNothingWithNoHintsLeft() {
		Play.Load();
		PlayerPrefs.SetInt("Level", 2);
		// SaveHint 0 loaded through Continue leaves no hints, so Hint draws no border.
		PlayerPrefs.SetInt("SaveHint", 0);
		string shown = Play.Do("tap 640 360", "press Continue", "wait 3", "press Ready", "press Hint", "show");
		Assert.Equal("0", Play.Read(shown, "Hints"));
		Assert.DoesNotContain("border1", shown);
	}

	[Fact]
	public void PauseStopsTheTimerAndResumeStartsIt() {
		Play.Start("NewGame");
		// Pause right after Ready freezes the bar at 100% across 6 seconds; after Resume the same
		// 6 seconds take 2.5%.
		string paused = Play.Do("press Ready", "press Pause", "wait 6", "show");
		Assert.Equal("Pause Hint Resume Replay Menu", Play.Read(paused, "buttons"));
		Assert.Equal("100%", Play.Read(paused, "Bar"));
		string resumed = Play.Do("press Resume", "wait 6", "show");
		Assert.Equal("97.5%", Play.Read(resumed, "Bar"));
		Assert.Equal("Pause Hint", Play.Read(resumed, "buttons"));
	}

	[Fact]
	public void ReplayAndMenuFromPause() {
		Play.Start("NewGame");
		var pair = Play.Joinable();
		Play.Do("press Ready");
		Play.Tap(pair[0]);
		Play.Tap(pair[1]);
		// Replay from the pause panel drops the 100 points, refills the bar and deals a full board
		// again with Ready back.
		string replay = Play.Do("wait 6", "press Pause", "press Replay", "wait 3", "show");
		Assert.Equal("Ready Pause Hint", Play.Read(replay, "buttons"));
		Assert.Equal("0", Play.Read(replay, "Score"));
		Assert.Equal("100%", Play.Read(replay, "Bar"));
		Assert.Equal(84, Play.Tiles(replay).Count);
		string menu = Play.Do("press Ready", "press Pause", "press Menu", "wait 1", "show");
		// The high score stays 0 because Replay dropped the 100 points before Menu; the menu
		// leaves no tile.
		Assert.Equal("0", Play.Read(menu, "HighScore"));
		Assert.Empty(Play.Tiles(menu));
	}

	[Theory]
	[InlineData("Next", "Stage 2", "03 : 55")]
	[InlineData("Replay", "Stage 1", "04 : 00")]
	public void NextAndReplayFromVictoryDealNewBoard(string button, string stage, string time) {
		// Campaign's first board has 8 tiles, but Next and Replay after the win both deal a full
		// 84-tile board; Next moves to stage 2 with 5 seconds less.
		Play.Start("Campaign");
		Play.Do("press Ready");
		Play.ClearBoard();
		string shown = Play.Do("wait 3", "press " + button, "wait 3", "show");
		Assert.Equal(stage, Play.Read(shown, "Stage"));
		Assert.Equal(time, Play.Read(shown, "Time"));
		Assert.Equal("Ready Pause Hint", Play.Read(shown, "buttons"));
		Assert.Equal(84, Play.Tiles(shown).Count);
		Play.Do("press Ready");
		Play.ClearBoard();
		Assert.Equal("Pause Hint Next Replay Menu", Play.Read(Play.Do("wait 3", "show"), "buttons"));
	}

	[Fact]
	public void MenuFromVictoryShowsTitle() {
		Play.Start("Campaign");
		Play.Do("press Ready");
		Play.ClearBoard();
		string shown = Play.Do("wait 3", "press Menu", "show");
		// The title shows the high score the win saved, in the form float ToString gives it.
		Assert.Equal(PlayerPrefs.GetFloat("HighScore").ToString(), Play.Read(shown, "HighScore"));
		Assert.Equal("NewGame Continue HardMode Campaign", Play.Read(Play.Do("tap 640 360", "show"), "buttons"));
		Play.Do("press Campaign", "wait 3", "press Ready");
		Play.ClearBoard();
		Assert.Equal("Pause Hint Next Replay Menu", Play.Read(Play.Do("wait 3", "show"), "buttons"));
	}

	[Theory]
	[InlineData("Replay", "Stage 1", "05 : 00")]
	[InlineData("Next", "Stage 2", "04 : 55")]
	public void ReplayAndNextFromTimeOutDealNewBoard(string button, string stage, string time) {
		// After a time out the new board gets a minute more: 300 seconds at stage 1, 295 at stage
		// 2; 7.5 seconds take about 2.5% of either, so the bar reads 97.5%.
		Play.Start("NewGame");
		string shown = Play.Do("press Ready", "wait 241", "press " + button, "wait 3", "show");
		Assert.Equal(stage, Play.Read(shown, "Stage"));
		Assert.Equal(time, Play.Read(shown, "Time"));
		Assert.Equal("100%", Play.Read(shown, "Bar"));
		Assert.Equal("Ready Pause Hint", Play.Read(shown, "buttons"));
		Assert.Equal(84, Play.Tiles(shown).Count);
		Assert.Equal("97.5%", Play.Read(Play.Do("press Ready", "wait 7.5", "show"), "Bar"));
	}

	[Fact]
	public void MenuFromTimeOutShowsTitle() {
		Play.Start("NewGame");
		string shown = Play.Do("press Ready", "wait 241", "press Menu", "wait 1", "show");
		Assert.Equal("0", Play.Read(shown, "HighScore"));
		Assert.Empty(Play.Tiles(shown));
		Assert.Equal("NewGame Continue HardMode Campaign", Play.Read(Play.Do("tap 640 360", "show"), "buttons"));
	}

	[Fact]
	public void CampaignDealsEightTilesInPairsAndCanBeWon() {
		// Campaign deals 8 tiles, again in pairs, and clearing them reaches the victory panel.
		Play.Start("Campaign");
		string shown = Play.Do("press Ready", "show");
		Assert.Equal(8, Play.Tiles(shown).Count);
		Assert.All(Play.Tiles(shown).GroupBy(name => name), group => Assert.True(group.Count() % 2 == 0, group.Key));
		Play.ClearBoard();
		Assert.Equal("Pause Hint Next Replay Menu", Play.Read(Play.Do("wait 3", "show"), "buttons"));
	}

	[Fact]
	public void AdsAreAskedForBannerAndInterstitials() {
		// Load requests a bottom banner and preloads an interstitial; a time out loads another,
		// and going to the menu hides the banner while the interstitial shows, then shows the
		// banner again.
		string loaded = Play.Load();
		Assert.Contains("ads: banner SMART_BANNER at LowerCenter", loaded);
		Assert.Contains("ads: load interstitial", loaded);
		Assert.Contains("ads: banner shown", loaded);
		string timeOut = Play.Do("tap 640 360", "press NewGame", "press Ready", "wait 241");
		Assert.Contains("ads: load interstitial", timeOut);
		string menu = Play.Do("press Menu", "wait 0.1");
		Assert.Contains("ads: banner hidden", menu);
		Assert.Contains("ads: show interstitial", menu);
		Assert.Contains("ads: banner shown", menu);
	}

	[Fact]
	public void ShowMTLogsTheBoardRowByRow() {
		Play.Start("NewGame");
		// Capture collects what showMT logs; board rows start at the third line, each the 14 ids
		// of row i joined by spaces.
		string[] logged = Play.Lines(Play.Capture(Matrix.showMT));
		for (int i = 0; i < 6; i++) {
			Assert.Equal(string.Join(" ", Enumerable.Range(0, 14).Select(j => Matrix.mt[i, j])), logged[i + 2]);
		}
	}
}
