/*
 * Checks the game's rules on the live scene the host builds. Each test starts a Play, which resets
 * the statics, then sets pieces and shared statics such as game.diceNo, game.turn and
 * game.gameMode directly before calling rule methods or driving the host. Place writes both the
 * piece's own fields and the board array game.f, so the two agree.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the game rests on, on the board the host builds.</summary>
public class RuleTests
{
	/// <summary>Puts the piece on the field in that mode, as a finished move leaves it.</summary>
	static piece1 Place(string tag, int n, int field, game.PieceMode mode = game.PieceMode.ingame)
	{
		piece1 piece = Play.Piece(tag, n);
		piece.pMode = mode;
		piece.cField = field;
		// This is recomputed from road, so set road before calling Place.
		piece.nearHome = piece.road >= piece.roadLimit;
		// The number after the tag's first letter is cast to PlayerTurn, so "P2" gives 2.
		game.f[field] = (game.PlayerTurn)int.Parse(tag.Substring(1));
		piece.transform.position = GameObject.FindWithTag(field.ToString()).transform.position;
		return piece;
	}

	/// <summary>Player 1 near home on 52, the other three packed on 54 to 56: only a one moves.</summary>
	static void OnlyFieldOneAhead()
	{
		Play.Piece("P1", 0).road = 40;
		Place("P1", 0, 52);
		for (int n = 1; n < 4; n++) Place("P1", n, 53 + n, game.PieceMode.pack);
	}

	[Fact]
	public void The_seat_steps_wrap_both_ways()
	{
		new Play();
		setup seats = GameObject.Find("setup").GetComponent<setup>();
		// Seat values run from 0 to 2: a step up from 2 gives 0, and a step down from 0 gives 2.
		Assert.Equal(0, seats.SelectPlayer(2, 1));
		Assert.Equal(2, seats.SelectPlayer(0, -1));
	}

	[Fact]
	public void Paths_skip_the_other_home_fields_and_wrap_and_home_moves_must_fit()
	{
		Play.Game(1, 2);
		piece1 p2 = Place("P2", 0, 50);
		game.diceNo = 4;
		Assert.Equal(2, p2.GetTargetField(50, 4));
		p2.CreateMoveList();
		// From 50 the path runs to 52, then wraps to 1. The move list has six slots, and the
		// unused ones stay 0.
		Assert.Equal(new[] { 51, 52, 1, 2, 0, 0 }, p2.FL);
		piece1 p1 = Place("P1", 0, 9);
		game.diceNo = 6;
		Assert.Equal(19, p1.GetTargetField(9, 6));
		p1.CreateMoveList();
		// Fields 11 to 14 are skipped, so six steps from 9 end on 19 rather than 15.
		Assert.Equal(new[] { 10, 15, 16, 17, 18, 19 }, p1.FL);

		p1.road = 40;
		Place("P1", 0, 54);
		game.diceNo = 3;
		// From 54, three steps would pass 56, the last of P1's home fields, while two land on it
		// exactly.
		Assert.False(p1.CanIMove(3, game.PlayerTurn.P1));
		game.diceNo = 2;
		Assert.True(p1.CanIMove(2, game.PlayerTurn.P1));

		piece1 inBase = Play.Piece("P1", 1);
		Assert.False(inBase.CanIMove(5, game.PlayerTurn.P1));
		Assert.True(inBase.CanIMove(6, game.PlayerTurn.P1));
		Place("P1", 2, 1);
		// A base piece needs a six, and P1's own piece on field 1 blocks it.
		Assert.False(inBase.CanIMove(6, game.PlayerTurn.P1));
	}

	[Fact]
	public void A_capture_sends_the_rival_back_to_its_own_base_spot()
	{
		Play play = Play.Game(1, 2);
		piece1 rival = Play.Piece("P2", 2);
		rival.road = 18;
		Place("P2", 2, 5);
		Place("P1", 0, 1);
		game.diceNo = 4;
		game.gameMode = game.Mode.select;
		play.Do("tap P1 1", "wait 1.5");
		Assert.Equal(game.PieceMode.start, rival.pMode);
		Assert.Equal(0, rival.road);
		Assert.Equal(0, rival.cField);
		// Piece index 2 returns to "p2base3", its own base spot.
		Assert.Equal(GameObject.Find("p2base3").transform.position, rival.transform.position);
		Assert.Equal(game.PlayerTurn.P1, game.f[5]);
	}

	[Fact]
	public void An_unusable_six_throws_again_and_another_roll_passes_to_the_next_active_seat()
	{
		Play play = Play.Game(1, 0, 2);
		OnlyFieldOneAhead();
		game.throwNo = 1;
		play.Roll(6);
		Assert.Equal(game.PlayerTurn.P1, game.turn);
		// The six leaves throwNo at 1.
		Assert.Equal(1, game.throwNo);
		play.Roll(2);
		// Seat 2 is off, so the turn skips P2.
		Assert.Equal(game.PlayerTurn.P3, game.turn);
	}

	[Fact]
	public void The_computer_scores_by_its_weights_and_takes_piece_0_when_none_scores()
	{
		Play.Game(2, 2);
		game.gameMode = game.Mode.move;
		CPU cpu = GameObject.Find("CPU").GetComponent<CPU>();
		game.turn = game.PlayerTurn.P1;
		game.diceNo = 6;
		Assert.Equal(cpu.newPiece, cpu.GetPieceScore(Play.Piece("P1", 3).gameObject));
		Play.Piece("P1", 0).road = 10;
		Place("P1", 0, 20);
		Place("P2", 0, 30);
		// Six steps from 20 reach the rival on 30, so canEat joins 100 plus ten road points.
		Assert.Equal(100 + cpu.canEat + 10 * cpu.roadValue, cpu.GetPieceScore(Play.Piece("P1", 0).gameObject));
		Play.Piece("P1", 1).road = 39;
		Place("P1", 1, 50);
		Assert.Equal(100 + cpu.inHouse + 39 * cpu.roadValue, cpu.GetPieceScore(Play.Piece("P1", 1).gameObject));
		Place("P1", 2, 1);
		Assert.Equal(0, cpu.GetPieceScore(Play.Piece("P1", 3).gameObject));

		Play play = Play.Game(2, 2);
		OnlyFieldOneAhead();
		game.turn = game.PlayerTurn.P1;
		game.diceNo = 5;
		game.gameMode = game.Mode.select;
		cpu = GameObject.Find("CPU").GetComponent<CPU>();
		cpu.SelectPiece();
		// When no piece scores, SelectPiece still passes the turn on.
		Assert.Equal(game.PlayerTurn.P2, game.turn);
	}

	[Fact]
	public void Only_four_pieces_on_a_players_own_home_fields_win()
	{
		Play play = Play.Game(1, 2);
		for (int i = 53; i <= 55; i++) game.f[i] = game.PlayerTurn.P1;
		game.f[56] = game.PlayerTurn.P2;
		for (int i = 12; i <= 14; i++) game.f[i] = game.PlayerTurn.P2;
		play.Do("wait 0.1");
		// Three P2 pieces on 12 to 14 and one on 56 are not a win.
		Assert.Equal(game.PlayerTurn.X, game.winner);
		game.f[11] = game.PlayerTurn.P2;
		// A fourth on 11 fills P2's home, and the win shows an interstitial.
		Assert.Contains("[ad] AdMob interstitial shown", play.Do("wait 0.1"));
		Assert.Equal(game.PlayerTurn.P2, game.winner);
	}
}
