/*
 * Plays the game through the host as a player would, then checks what was printed and the scripts'
 * static state. Each test opens a session with Play, sends commands through Do and searches the
 * text it returns, then checks objects found by name or tag. Some tests set static fields such as
 * dice.drop, game.f or GamePlay.androidversion directly to force a case.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What a player does, each played through the host as a player plays it.</summary>
public class GameTests
{
	static void InOrder(string text, params string[] parts)
	{
		int at = 0;
		foreach (string part in parts)
		{
			// Each search starts where the previous fragment was found, so the fragments must
			// appear in the given order.
			at = text.IndexOf(part, at);
			Assert.True(at >= 0, part + " missing or out of order in:\n" + text);
		}
	}

	[Fact]
	public void Start_goes_through_startGame_to_the_seat_chooser()
	{
		Play play = new Play();
		InOrder(play.Output, "[level] MainMenu", "[level] startGame", "[ad] Chartboost interstitial cached", "[ad] AdMob interstitial loaded", "[level] MainMenu");
		Assert.True(GameGUI.started);
		InOrder(play.Do("show"), "scene MainMenu", "text \"CPU\" at 135,192", "text \"Human\" at 70,490");
	}

	[Fact]
	public void Seat_arrows_wrap_and_OK_needs_two_seats_and_starts_the_first()
	{
		Play play = new Play();
		// Two clicks on the arrow at 47,510 take the seat drawn at 70,490 from Human to Off and
		// then to CPU, so its list wraps. The OK click at 398,260 between them only plays nav and
		// stays in MainMenu, because one seat is filled.
		string shown = play.Do("click 47 510", "click 398 260", "show");
		InOrder(shown, "[sound] nav", "[sound] nav", "scene MainMenu", "text \"Off\" at 70,490");
		// Two clicks at 752,510 step the seat at 565,490 from Off through Human to CPU, leaving
		// Human at 490,192 and CPU at 565,490; OK then opens the game with P3 to move.
		shown = play.Do("click 47 510", "show", "click 257 510", "click 322 212", "click 677 212", "click 752 510", "click 752 510", "show");
		InOrder(shown, "text \"CPU\" at 70,490", "text \"Off\" at 135,192", "text \"Human\" at 490,192", "text \"Off\" at 70,490", "text \"CPU\" at 565,490");
		InOrder(play.Do("click 398 260", "show"), "[sound] nav", "[level] LudoGame", "turn P3");
	}

	[Fact]
	public void A_game_starts_with_every_seat_on_its_base_spots_and_three_throws()
	{
		Play.Game(1, 2, 0, 2).Do("wait 1");
		// Seat 3 is passed as 0, so only seats 1, 2 and 4 get pieces: 3 × 4 = 12.
		Assert.Equal(12, Enumerable.Range(1, 4).Sum(p => GameObject.FindGameObjectsWithTag("P" + p).Length));
		foreach (int p in new[] { 1, 2, 4 })
			for (int n = 0; n < 4; n++)
			{
				piece1 piece = Play.Piece("P" + p, n);
				Assert.Equal(game.PieceMode.start, piece.pMode);
				Assert.Equal(GameObject.Find("p" + p + "base" + (n + 1)).transform.position, piece.transform.position);
			}
		Assert.Equal(game.PlayerTurn.P1, game.turn);
		Assert.Equal(game.Mode.dice, game.gameMode);
		Assert.Equal(3, game.throwNo);
	}

	[Fact]
	public void A_roll_spins_then_throws_again_or_passes_and_ignores_taps_out_of_turn()
	{
		Play play = Play.Game(1, 2);
		play.Do("tap dice");
		dice.drop = 7;
		// A tap while the die is already spinning leaves dice.drop as it was set, so no new throw
		// starts.
		play.Do("tap dice");
		Assert.Equal(7, dice.drop);
		dice.drop = 3;
		// wait 1.2 runs 60 frames at 50 per second; the die lands on 3 and the throws go from 3 to
		// 2.
		InOrder(play.Do("wait 1.2", "show"), "[sound] dice", "turn P1, mode dice, die 3, throws 2");
		play.Roll(2);
		play.Roll(5);
		Assert.Equal(game.PlayerTurn.P2, game.turn);
		play.Do("tap dice");
		Assert.False(GameObject.Find("dice").GetComponent<dice>().count);
	}

	[Fact]
	public void A_six_enters_a_piece_and_a_roll_moves_it_hop_by_hop()
	{
		Play play = Play.Game(1, 2);
		play.Roll(6);
		play.Do("tap P1 2");
		// Field 1 is P1's start field in the host's startFields table.
		Assert.Equal(1, Play.Piece("P1", 1).cField);
		Assert.Equal(game.PlayerTurn.P1, game.f[1]);
		Assert.Equal(game.Mode.dice, game.gameMode);
		play.Roll(4);
		play.Do("tap P1 1");
		Assert.Equal(game.Mode.select, game.gameMode);
		string shown = play.Do("tap P1 2", "wait 1.5", "show");
		// Four piece sounds, one per hop, take the piece from field 1 to field 5, and field 1 is
		// freed.
		Assert.Equal(4, shown.Split("[sound] piece").Length - 1);
		InOrder(shown, "turn P2", "P1: start 0, ingame 5");
		Assert.Equal(GameObject.FindWithTag("5").transform.position, Play.Piece("P1", 1).transform.position);
		Assert.Equal(game.PlayerTurn.X, game.f[1]);
	}

	[Fact]
	public void Computer_seats_play_a_whole_game_to_its_winner()
	{
		Play play = Play.Game(2, 2, 2, 2);
		// Up to 50 waits of 200 seconds each, that is 10,000 frames per wait.
		for (int i = 0; i < 50 && game.winner == game.PlayerTurn.X; i++) play.Do("wait 200");
		Assert.NotEqual(game.PlayerTurn.X, game.winner);
		foreach (GameObject o in GameObject.FindGameObjectsWithTag(game.winner.ToString()))
			Assert.Contains(o.GetComponent<piece1>().cField, o.GetComponent<piece1>().homeFields);
		Assert.DoesNotContain("[error]", play.Output);
	}

	[Fact]
	public void Four_pieces_home_win_with_a_sound_an_ad_a_camera_view_and_a_restart()
	{
		Play play = Play.Game(1, 2);
		cam view = GameObject.Find("Main Camera").GetComponent<cam>();
		float far = Vector3.Distance(view.transform.position, view.transArray[1].position);
		// Fields 53 to 56 are P1's four home fields, so filling them is enough for P1 to win.
		for (int i = 53; i <= 56; i++) game.f[i] = game.PlayerTurn.P1;
		InOrder(play.Do("wait 2", "tap dice"), "[sound] win", "[ad] Chartboost interstitial shown");
		Assert.Equal(game.PlayerTurn.P1, game.winner);
		Assert.False(GameObject.Find("dice").GetComponent<dice>().count);
		Assert.Same(view.transArray[1], view.transform.parent);
		Assert.InRange(Vector3.Distance(view.transform.position, view.transArray[1].position), 0, far / 2);
		InOrder(play.Do("click 437 517"), "[sound] fxClick", "[level] LudoGame");
		Assert.Equal(game.PlayerTurn.X, game.winner);
		// After the restart, seat 2 is still CPU, so the seats carry over.
		Assert.Equal(game.Player.cpu, Play.Board.players[2]);
	}

	[Fact]
	public void The_marker_and_the_camera_pivot_turn_to_the_player_to_move()
	{
		Play.Game(0, 1, 2).Do("wait 5");
		// The selection marker sits on P2's corner, (27, 0, -27), raised 0.1, and the pivot is
		// turned by angles[2], 135 degrees.
		Assert.Equal(new Vector3(27, .1f, -27), GameObject.Find("selection").transform.position);
		Assert.InRange(GameObject.Find("campivot").transform.localEulerAngles.y, 134, 136);
	}

	[Fact]
	public void Game_buttons_open_help_and_go_to_the_menu_without_the_seats()
	{
		Play play = Play.Game(1, 2, 1);
		Assert.Contains("[sound] fxClick", play.Do("click 762 35"));
		Assert.True(ShowHelp.showingHelp);
		play.Do("click 40 300");
		// Clicking 40,300, in the margin, closes the help, so 35,35 then hits the menu button. The
		// seat at 490,192, set to Human for this game, shows Off in the menu.
		InOrder(play.Do("click 35 35", "show"), "[sound] fxClick", "[level] MainMenu", "text \"Off\" at 490,192");
		play = Play.Game(1, 2);
		// Fields 11 to 14 are P2's home fields, so P2 wins and the win screen's menu button at
		// 362,517 is shown.
		for (int i = 11; i <= 14; i++) game.f[i] = game.PlayerTurn.P2;
		InOrder(play.Do("wait 0.1", "click 362 517"), "[sound] fxClick", "[level] MainMenu");
	}

	[Fact]
	public void Help_shows_until_a_margin_is_clicked()
	{
		Play play = Play.Game(1, 2);
		InOrder(play.Do("click 762 35", "click 400 300", "show"), "INSTRUCTIONS");
		Assert.True(ShowHelp.showingHelp);
		InOrder(play.Do("click 35 35", "show"), "[sound] fxClick", "scene LudoGame");
		Assert.False(ShowHelp.showingHelp);
	}

	[Fact]
	public void Escape_leaves_the_game_for_the_menu_and_the_menu_for_good()
	{
		Play play = Play.Game(1, 2);
		string shown = play.Do("key Escape", "show");
		InOrder(shown, "[level] MainMenu", "text \"Human\" at 70,490");
		// Returning to MainMenu leaves one setup object, not a second one.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "setup");
		Assert.Contains("[quit]", play.Do("key Escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void More_games_opens_each_store_page_unless_the_pointer_left()
	{
		Play play = new Play();
		InOrder(play.Do("tap moreGames"), "[sound] fxClick", "[url] http://www.lanmeza.com/index.php/products/androidapps");
		GamePlay.androidversion = AndroidVersion.Amazon;
		Assert.Contains("products/kindlefireapps", play.Do("tap moreGames"));
		GamePlay.androidversion = AndroidVersion.Nook;
		Assert.Contains("products/nookapps", play.Do("tap moreGames"));
		GameObject button = GameObject.Find("moreGames");
		// Down, exit, then up: the pointer left before release, so no URL opens.
		button.SendMessage("OnMouseDown");
		button.SendMessage("OnMouseExit");
		button.SendMessage("OnMouseUp");
		Assert.DoesNotContain("[url]", play.Do("wait 0.1"));
	}

	[Fact]
	public void Ads_show_AdMob_once_loaded_on_Google_and_Chartboost_otherwise()
	{
		Play play = new Play();
		play.Do("wait 0.1");
		AdsManager.Instance.ShowAd();
		AdsManager.Instance.ShowAd();
		GamePlay.androidversion = AndroidVersion.Amazon;
		AdsManager.Instance.ShowAd();
		GamePlay.androidversion = AndroidVersion.Nook;
		AdsManager.Instance.ShowAd();
		InOrder(play.Output, "[ad] AdMob interstitial shown", "[ad] Chartboost interstitial shown", "[ad] Chartboost interstitial shown");
		// Three shown lines in all: AdMob for the first Google call, none for the second, and
		// Chartboost for Amazon and Nook.
		Assert.Equal(3, play.Output.Split("interstitial shown").Length - 1);
	}
}
