/*
 * The tests set Matrix.mt directly, with -1 for an empty cell, and call
 * ControlClick.checkCondition, which fills a list with the path's turning points followed by the
 * two tiles, or just the two tiles on a straight line. Shift models where each remaining tile must
 * land after a match at a given level, and the scene tests check that model against the game.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that matching rests on: which paths join two tiles, how boards are dealt, how tiles
// shift after a match, and the reshuffle of a stuck board.
public class RuleTests
{
	// An empty 6 x 14 board with a tile of the given id at each (i, j, id).
	static void Board(params int[] tiles) {
		// Config sizes are set too, so the path search works within the same 6 by 14 bounds.
		Config.row = 6;
		Config.col = 14;
		Matrix.mt = new int[6, 14];
		for (int i = 0; i < 6; i++) {
			for (int j = 0; j < 14; j++) {
				Matrix.mt[i, j] = -1;
			}
		}
		for (int k = 0; k < tiles.Length; k += 3) {
			Matrix.mt[tiles[k], tiles[k + 1]] = tiles[k + 2];
		}
	}

	// The points of the path that joins two cells, or null where none does.
	static Vector2[] Path(int i1, int j1, int i2, int j2) {
		List<Vector2> points = new List<Vector2>();
		return ControlClick.checkCondition(i1, j1, i2, j2, points) ? points.ToArray() : null;
	}

	static Vector2[] Points(params int[] cells) {
		return Enumerable.Range(0, cells.Length / 2).Select(k => new Vector2(cells[2 * k], cells[2 * k + 1])).ToArray();
	}

	[Fact]
	public void StraightLineJoinsOverEmptyCellsOnly() {
		Board(2, 3, 1, 2, 7, 1);
		Assert.Equal(Points(2, 3, 2, 7), Path(2, 3, 2, 7));
		Board(1, 4, 1, 4, 4, 1);
		Assert.Equal(Points(1, 4, 4, 4), Path(1, 4, 4, 4));
		// A tile at (2, 5) blocks the row, so the path detours through row 1, turning points
		// first.
		Board(2, 3, 1, 2, 7, 1, 2, 5, 3);
		Assert.Equal(Points(1, 3, 1, 7, 2, 3, 2, 7), Path(2, 3, 2, 7));
	}

	[Fact]
	public void LTurnsAtAFreeCornerAndNotAtTakenOnes() {
		Board(1, 2, 1, 4, 6, 1);
		Assert.Equal(Points(1, 6, 1, 2, 4, 6), Path(1, 2, 4, 6));
		// With corner (1, 6) taken the other corner, (4, 2), is used; with (2, 2) and (1, 3) also
		// taken no path remains.
		Board(1, 2, 1, 4, 6, 1, 1, 6, 5);
		Assert.Equal(Points(4, 2, 1, 2, 4, 6), Path(1, 2, 4, 6));
		Board(1, 2, 1, 4, 6, 1, 1, 6, 5, 4, 2, 5, 2, 2, 5, 1, 3, 5);
		Assert.Null(Path(1, 2, 4, 6));
	}

	[Fact]
	public void UGoesAroundAlongEachEdgeAndThroughAnEmptyInnerRow() {
		// Paths may leave the board by one cell: rows -1 and 6 and columns -1 and 14 lie just
		// outside the grid.
		Board(0, 2, 1, 0, 8, 1, 0, 5, 3);
		Assert.Equal(Points(-1, 2, -1, 8, 0, 2, 0, 8), Path(0, 2, 0, 8));
		Board(5, 2, 1, 5, 8, 1, 5, 5, 3);
		Assert.Equal(Points(6, 2, 6, 8, 5, 2, 5, 8), Path(5, 2, 5, 8));
		Board(1, 0, 1, 4, 0, 1, 2, 0, 3);
		Assert.Equal(Points(1, -1, 4, -1, 1, 0, 4, 0), Path(1, 0, 4, 0));
		Board(1, 13, 1, 4, 13, 1, 2, 13, 3);
		Assert.Equal(Points(1, 14, 4, 14, 1, 13, 4, 13), Path(1, 13, 4, 13));
		Board(2, 3, 1, 2, 8, 1, 2, 5, 3, 1, 3, 4);
		Assert.Equal(Points(3, 3, 3, 8, 2, 3, 2, 8), Path(2, 3, 2, 8));
	}

	[Fact]
	public void ZCrossesBetweenTheTilesWhenBothCornersAreTaken() {
		// Both L corners are taken, so the path crosses at row 2; with (2, 2) taken too it crosses
		// down column 3.
		Board(1, 2, 1, 4, 6, 1, 1, 6, 5, 4, 2, 5);
		Assert.Equal(Points(2, 2, 2, 6, 1, 2, 4, 6), Path(1, 2, 4, 6));
		Board(1, 2, 1, 4, 6, 1, 1, 6, 5, 4, 2, 5, 2, 2, 5);
		Assert.Equal(Points(1, 3, 4, 3, 1, 2, 4, 6), Path(1, 2, 4, 6));
	}

	[Fact]
	public void RandomMTFillsEveryCellWithPairsInBothModes() {
		foreach (int[] size in new[] { new[] { 6, 14 }, new[] { 7, 16 } }) {
			Config.row = size[0];
			Config.col = size[1];
			Matrix.RandomMT();
			List<int> ids = Matrix.mt.Cast<int>().ToList();
			Assert.Equal(size[0] * size[1], ids.Count);
			Assert.All(ids, id => Assert.InRange(id, 0, Matrix.maxImage - 1));
			Assert.All(ids.GroupBy(id => id), group => Assert.True(group.Count() % 2 == 0, "id " + group.Key));
		}
	}

	// How far a tile at (r, c) shifts at a level after the first tapped tile a and the second b go.
	static Vector2 Shift(int level, Vector2 tile, Vector2 a, Vector2 b) {
		// p and q swap with level parity, which matters only at a tie, where the second is taken
		// as left or top. Levels 2 to 5 move tiles in the match's column or row one cell per
		// removed tile beyond them, toward higher i, lower i, higher j, lower j. At level 2,
		// removing (1, 4) and (3, 4) moves a tile at (0, 4) by 2, to (2, 4).
		Vector2[] gone = { a, b };
		Vector2 p = level % 2 == 0 ? a : b, q = level % 2 == 0 ? b : a;
		switch (level) {
			case 2: return new Vector2(gone.Count(g => g.y == tile.y && g.x > tile.x), 0);
			case 3: return new Vector2(-gone.Count(g => g.y == tile.y && g.x < tile.x), 0);
			case 4: return new Vector2(0, gone.Count(g => g.x == tile.x && g.y > tile.y));
			case 5: return new Vector2(0, -gone.Count(g => g.x == tile.x && g.y < tile.y));
			case 6:
			case 7:
				// Levels 6 and 7 close the gap in rows: tiles left of the left tile in its row
				// move one right, tiles right of the right tile move one left.
				Vector2 left = p.y < q.y ? p : q, right = p.y < q.y ? q : p;
				return new Vector2(0, tile.x == left.x && tile.y < left.y ? 1 : tile.x == right.x && tile.y > right.y ? -1 : 0);
			default:
				// Above level 7 the same happens in columns, above the top tile and below the
				// bottom one.
				Vector2 top = p.x < q.x ? p : q, bottom = p.x < q.x ? q : p;
				return new Vector2(tile.y == top.y && tile.x < top.x ? 1 : tile.y == bottom.y && tile.x > bottom.x ? -1 : 0, 0);
		}
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	[InlineData(8)]
	[InlineData(9)]
	public void MatchShiftsTilesInTheLevelsDirection(int level) {
		Play.Load();
		PlayerPrefs.SetInt("Level", level);
		Play.Do("tap 640 360", "press Continue", "wait 3", "press Ready");
		Item[] all = Object.FindObjectsOfType<Item>();
		// Among joinable same-id pairs the one that shifts the most tiles by the model is chosen,
		// so the check covers movement; the assertion below ensures some tile moves.
		Vector2[] pair = all.SelectMany(a => all.Where(b => b._idItem == a._idItem && b != a).Select(b => new[] { new Vector2(a._i, a._j), new Vector2(b._i, b._j) }))
			.Where(p => ControlClick.checkCondition((int)p[0].x, (int)p[0].y, (int)p[1].x, (int)p[1].y, new List<Vector2>()))
			.OrderByDescending(p => all.Count(t => !Shift(level, new Vector2(t._i, t._j), p[0], p[1]).Equals(Vector2.zero))).First();
		Item[] tiles = all.Where(t => !pair.Contains(new Vector2(t._i, t._j))).ToArray();
		Dictionary<Item, Vector2> before = tiles.ToDictionary(t => t, t => new Vector2(t._i, t._j));
		Assert.Contains(tiles, t => !Shift(level, before[t], pair[0], pair[1]).Equals(Vector2.zero));
		Play.Tap(pair[0]);
		Play.Tap(pair[1]);
		// Cells are read right after the second tap with no wait, so they must update at once;
		// each tile's id must also match its new cell in mt.
		foreach (Item tile in tiles) {
			Vector2 shift = Shift(level, before[tile], pair[0], pair[1]);
			Assert.Equal(new Vector2(before[tile].x + shift.x, before[tile].y + shift.y), new Vector2(tile._i, tile._j));
			Assert.Equal(tile._idItem, Matrix.mt[tile._i, tile._j]);
		}
		Assert.Equal(82, Matrix.mt.Cast<int>().Count(id => id != -1));
	}

	[Fact]
	public void StuckBoardIsReshuffledUntilAPairIsJoinable() {
		Play.Start("NewGame");
		ManagerItem manager = Camera.main.GetComponent<ManagerItem>();
		// All but four tiles leave both the scene and the manager's list so the board holds only
		// the block below.
		foreach (GameObject extra in manager.list_item.Skip(4)) {
			Player.Remove(extra);
		}
		manager.list_item.RemoveRange(4, manager.list_item.Count - 4);
		// Ids 1 and 2 sit crosswise in a 2 by 2 block at rows 2-3, columns 5-6; each same-id pair
		// lies on a diagonal whose turns and detours are all blocked by the other pair, so nothing
		// is joinable.
		int[] block = { 2, 5, 1, 2, 6, 2, 3, 5, 2, 3, 6, 1 };
		Board(block);
		for (int k = 0; k < 4; k++) {
			Item tile = manager.list_item[k].GetComponent<Item>();
			tile.setIJ(block[3 * k], block[3 * k + 1]);
			tile._idItem = block[3 * k + 2];
		}
		Assert.Empty(Play.Joinable());
		// With no pair found, activeSearhHint reshuffles with the swap sound until one is
		// joinable, keeping each tile's id in step with mt.
		string output = Play.Capture(Camera.main.GetComponent<ControlClick>().activeSearhHint);
		Assert.Contains("sound soundSwap", output);
		Assert.Equal(2, Play.Joinable().Count);
		foreach (GameObject go in manager.list_item) {
			Item tile = go.GetComponent<Item>();
			Assert.Equal(tile._idItem, Matrix.mt[tile._i, tile._j]);
		}
	}
}
