/*
 * Builds and runs the tile board: sprites are loaded by id, Matrix.mt is filled with paired ids,
 * and one prefab clone is spawned into list_item for each non-empty cell, at a grid position
 * derived from Config. Update polls static flags on ControlClick (isNextLevel, isReplay) to
 * rebuild the board. The button handlers reset ControlClick's level, score, timer and hint state
 * before building. Given two grid cells, moveItem picks a shifting rule from the level number, and
 * each rule updates Matrix.mt and the Item's row, column and coordinates together, so the matrix
 * and the clones stay in step. UI groups are shown or hidden by toggling every child of their root
 * object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ManagerItem : MonoBehaviour
{

    /// <summary>
    /// Until this is set, Update only clears the board and waits for a Fire1 press. It is static,
    /// so other scripts can read or reset it.
    /// </summary>
    public static bool isStart = false;
    /// <summary>
    /// Spawned clones in the order addItem created them, row by row. swapItem keeps each list index
    /// tied to the same cell, and the shift methods rely on one row's or column's tiles appearing
    /// here in increasing index order.
    /// </summary>
    public List<GameObject> list_item = new List<GameObject>();

    /// <summary>
    /// Prefab cloned for every tile. Awake and ButtonHardMode change its scale, so clones made
    /// afterwards take that scale.
    /// </summary>
    public GameObject item;
    /// <summary>
    /// Indexed by tile id from Matrix.mt, so every id written to the matrix must stay below
    /// Matrix.maxImage.
    /// </summary>
    public Sprite[] _sprite;

    /// <summary>
    /// Hard-mode cell spacing, read from Config in Start and used only by addItemHardMode.
    /// </summary>
    private float _widthHardMode, _heightHardMode;

    private int[] indices;
    /// <summary>
    /// Holder used while swapping two list entries in swapItem.
    /// </summary>
    public GameObject temp;

    public GameObject UIBG;//UI kho ung dung
    public GameObject UIInGame;//UI in game
    public GameObject UIReady;//UI Ready
    public GameObject UIGameMode; //UI Game Mode
    public GameObject HardMode; //UI Hard Mode

    //tao am thanh
    public GameObject audioButton;

    /// <summary>
    /// ControlClick on the same GameObject, fetched in Start. Every moveLevel method and moveItem
    /// call its activeSearhHint, so Start must have run before any move.
    /// </summary>
    ControlClick cc;

    //trong số thứ tự của item 
    private int order;

    //doi che do choi
    public static bool isHardmode;

    // Use this for initialization
    void Awake()
    {
        // Resets the prefab to normal scale, so a session starts unscaled whatever scale
        // ButtonHardMode last left on it.
        item.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        _sprite = new Sprite[Matrix.maxImage];
        for (int i = 0; i < Matrix.maxImage; i++)
        {
            // Loads one sprite per id, from item0 up to item20 when maxImage is 21. A missing
            // resource leaves null at that index.
            _sprite[i] = Resources.Load<Sprite>("item" + i);
        }
    }

    // Use this for initialization
    void Start()
    {
        _widthHardMode = Config.itemWidthHardMode;
        _heightHardMode = Config.itemHeightHardMode;
        cc = gameObject.GetComponent<ControlClick>();

        // GetInt returns 0 for a missing key, so a first run stores 5 saved hints, and a stored 0
        // is also turned back into 5.
        if (PlayerPrefs.GetInt("SaveHint") == 0)
        {
            PlayerPrefs.SetInt("SaveHint", 5);
        }

        if (PlayerPrefs.GetFloat("HighScore") == 0)
        {
            PlayerPrefs.SetFloat("HighScore", 0);
        }
    }

    void Update()
    {
        // Before the game starts, every frame empties the board (a no-op once the list is empty).
        // A Fire1 press shows the mode menu, hides the background group and marks the game
        // started.
        if (isStart == false)
        {
            if (list_item != null)
            {
                RemoveListItem();
            }
            if (Input.GetButtonDown("Fire1"))
            {
                foreach (Transform child in UIGameMode.transform)
                {
                    child.gameObject.SetActive(true);
                }

                foreach (Transform child in UIBG.transform)
                {
                    child.gameObject.SetActive(false);
                }
                isStart = true;

            }
            // Returning here keeps the level flags below from being handled before the game has
            // started.
            return;
        }

        // Each flag is cleared after it is handled, and the early return allows one rebuild per
        // frame. If both flags are set, isNextLevel is handled first and isReplay on the next
        // frame, giving two rebuilds.
        if (ControlClick.isNextLevel)
        {
            if (list_item != null)
            {
                RemoveListItem();
            }
            // Order matters: old clones are removed, a new matrix is generated, addItem reads that
            // matrix to spawn tiles, and only then does showEffect act on the new list.
            Matrix.RandomMT();
            addItem();
            showEffect(0);
            ControlClick.isNextLevel = false;
            return;
        }

        if (ControlClick.isReplay)
        {
            if (list_item != null)
            {
                RemoveListItem();
            }
            Matrix.RandomMT();
            addItem();
            showEffect(0);
            ControlClick.isReplay = false;
            return;
        }
    }

    /// <summary>
    /// Removes every tile by always taking index 0. The count is captured first because the list
    /// shrinks on each pass, and Item.removeItem is called on each tile before its reference is
    /// dropped.
    /// </summary>
    public void RemoveListItem()
    {
        int count = list_item.Count;

        for (int i = 0; i < count; i++)
        {
            list_item[0].GetComponent<Item>().removeItem();
            list_item.Remove(list_item[0]);
        }
    }

    /// <summary>
    /// Cell (i, j) is placed at x = xStart + j * itemWidth and y = yStart - i * itemHeight. For
    /// example, cell (2, 3) sits three widths right of xStart and two heights below yStart. Cells
    /// holding -1 spawn nothing but still advance x, so every tile stays on its grid column. The
    /// loop uses Config.row and Config.col, so mt must be at least that size.
    /// </summary>
    public void addItem()
    {
        float y = Config.yStart;
            for (int i = 0; i < Config.row; i++)
            {
                float x = Config.xStart;

                for (int j = 0; j < Config.col; j++)
                {
                    if (Matrix.mt[i, j] != -1)
                    {
                        // order rises by one for each spawned tile and is never reset in this
                        // class, so its values keep growing across boards. The same value goes to
                        // both newItem and setSprite.
                        order++;

                        GameObject clone = (GameObject)Instantiate(item, Vector3.zero, Quaternion.identity);
                        clone.GetComponent<Item>().newItem(i, j, x, y, Matrix.mt[i, j], order);
                        clone.GetComponent<Item>().setSprite(_sprite[Matrix.mt[i, j]], order);
                        clone.GetComponent<Item>().isActive = true;
                        list_item.Add(clone);
                    }
                    x = x + Config.itemWidth;
                }

                y = y - Config.itemHeight;
            }
    }

    /// <summary>
    /// Same layout as addItem, but with the hard-mode row and column counts and the spacing cached
    /// in Start. mt must therefore have the hard-mode dimensions, as RandomMTHardMode builds it.
    /// </summary>
    public void addItemHardMode()
    {
        float y = Config.yStart;
        for (int i = 0; i < Config.rowHard; i++)
        {
            float x = Config.xStart;

            for (int j = 0; j < Config.colHard; j++)
            {
                if (Matrix.mt[i, j] != -1)
                {
                    order++;

                    GameObject clone = (GameObject)Instantiate(item, Vector3.zero, Quaternion.identity);
                    clone.GetComponent<Item>().newItem(i, j, x, y, Matrix.mt[i, j], order);
                    clone.GetComponent<Item>().setSprite(_sprite[Matrix.mt[i, j]], order);
                    clone.GetComponent<Item>().isActive = true;
                    list_item.Add(clone);
                }
                x = x + _widthHardMode;
            }

            y = y - _heightHardMode;
        }
    }

    //loai bo item khoi danh sach

    public void removeItem(int _i, int _j)
    {
        // Drops only the first list entry whose cell matches. Matrix.mt and the clone itself are
        // left untouched, and with no match nothing happens.
        for (int i = 0; i < list_item.Count; i++)
        {
            Item item = list_item[i].GetComponent<Item>();

            if (item._i == _i && item._j == _j)
            {
                list_item.Remove(list_item[i]);
                return;
            }
        }

    }

    //trao doi vi tri
    public void swapItem()
    {
        // Shuffles tiles: each index i is swapped with a random index from i to the end, both ends
        // included, so the last index can only pair with itself. The list entries are swapped and
        // swap also exchanges the two tiles' cells, so each list index keeps the same cell, now
        // holding another tile. This preserves the row-major order the shift methods rely on.
        for (int i = 0; i < list_item.Count; i++)
        {
            int j = Matrix.getRandomIndex(i, list_item.Count - 1);

            if (j != i)
            {
                Item it1 = list_item[i].GetComponent<Item>();
                Item it2 = list_item[j].GetComponent<Item>();

                temp = list_item[i];
                list_item[i] = list_item[j];
                list_item[j] = temp;

                swap(it1, it2);
            }
        }
    }

    //cho item 1 -> item 2 vi tri, cho item 2 ->item 1
    private void swap(Item _item1, Item _item2)
    {
        // Item1's cell, order and coordinates are saved first, because setIJ, setPosition and
        // setOrder overwrite them before item2 needs them.
        int _i = _item1._i;
        int _j = _item1._j;
        int _order = _item1._order;
        float _x = _item1._x;
        float _y = _item1._y;

        // Item2 has not been updated yet, so _item2._i and _item2._j still name its old cell. That
        // cell is where item1's id is written into the matrix.
        _item1.setIJ(_item2._i, _item2._j);
        _item1.setPosition(_item2._x, _item2._y);
        _item1.setOrder(_item2._order);
        Matrix.mt[_item2._i, _item2._j] = _item1._idItem;

        // Item2 takes item1's saved values, and its id goes into item1's old cell, so the matrix
        // matches both tiles again.
        _item2.setIJ(_i, _j);
        _item2.setPosition(_x, _y);
        _item2.setOrder(_order);
        Matrix.mt[_i, _j] = _item2._idItem;

        _item1.isActive = true;
        _item2.isActive = true;
    }

    /// <summary>
    /// Only effect 0 does anything: it gives each tile a start point at x -8 on its own y and flags
    /// it active. Every other value leaves the tiles as they are. The build paths call it right
    /// after addItem.
    /// </summary>
    public void showEffect(int effect)
    {
        int count = list_item.Count;

        for (int i = 0; i < count; i++)
        {
            Item item = list_item[i].GetComponent<Item>();

            switch (effect)
            {
                case 0: item.setPositionStart(-8f, item._y); item.isActive = true; break;
                case 1: break;
                default: break;
            }
        }
    }

    public void moveItem(int i1, int j1, int i2, int j2)
    {
        // The level's last digit picks the rule. For example, level 13 gives 3 and moveLevel3,
        // while levels ending in 0 or 1 shift nothing and only call activeSearhHint.
        switch (ControlClick.level % 10)
        {
            case 1:
                cc.activeSearhHint();
                break;
            case 2:
                moveLevel2(i1, j1, i2, j2);
                break;
            case 3:
                moveLevel3(i1, j1, i2, j2);
                break;
            case 4:
                moveLevel4(i1, j1, i2, j2);
                break;
            case 5:
                moveLevel5(i1, j1, i2, j2);
                break;
            case 6:
                moveLevel67(i1, j1, i2, j2);
                break;
            case 7:
                // With the cells swapped, moveLevel67 selects the same tiles as case 6 whenever j1
                // differs from j2. The two cases differ only when both cells share a column.
                moveLevel67(i2, j2, i1, j1);
                break;
            case 8:
                moveLevel89(i1, j1, i2, j2);
                break;
            case 9:
                // Likewise, moveLevel89 with swapped cells matches case 8 unless both cells share
                // a row.
                moveLevel89(i2, j2, i1, j1);
                break;
            default:
                cc.activeSearhHint();
                break;
        }
    }

    /// <summary>
    /// Shifts tiles toward higher row numbers, which is downward on screen because y falls as the
    /// row rises. In a shared column, tiles above both cells drop two and tiles between them drop
    /// one. In different columns, tiles above each cell drop one in that cell's column.
    /// </summary>
    public void moveLevel2(int i1, int j1, int i2, int j2)
    {
        List<GameObject> listItemNotMove1 = new List<GameObject>();
        List<GameObject> listItemNotMove2 = new List<GameObject>();
        List<GameObject> listItemMove = new List<GameObject>();

        for (int i = 0; i < list_item.Count; i++)
        {
            Item item = list_item[i].GetComponent<Item>();

            if (j1 == j2)
            {
                if (item._j == j1)
                {
                    if (item._i < i1 && item._i < i2)
                    {
                        listItemMove.Add(list_item[i]);
                    }

                    if (item._i < i1 && item._i > i2)
                    {
                        listItemNotMove1.Add(list_item[i]);
                    }

                    if (item._i > i1 && item._i < i2)
                    {
                        listItemNotMove1.Add(list_item[i]);
                    }
                }
            }
            else
            {
                if (item._j == j1 && item._i < i1)
                {
                    listItemNotMove1.Add(list_item[i]);
                }
                else if (item._j == j2 && item._i < i2)
                {
                    listItemNotMove2.Add(list_item[i]);
                }
            }
        }

        // The reverse walk moves a column's lower tiles first. move2 writes -1 into the old cell,
        // so moving an upper tile first would erase the id just placed there. For cells at rows 3
        // and 5 of one column, row 4 goes to 5, then rows 2, 1 and 0 go to 4, 3 and 2.
        for (int i = listItemNotMove1.Count - 1; i > -1; i--)
        {
            if (listItemNotMove1[i] != null)
            {
                Item it1 = listItemNotMove1[i].GetComponent<Item>();
                move2(it1, 1);
            }
        }

        for (int i = listItemNotMove2.Count - 1; i > -1; i--)
        {
            if (listItemNotMove2[i] != null)
            {
                Item it1 = listItemNotMove2[i].GetComponent<Item>();
                move2(it1, 1);
            }
        }

        // The two-row drops run last, after the one-row group has left the cells they land on.
        for (int i = listItemMove.Count - 1; i > -1; i--)
        {
            if (listItemMove[i] != null)
            {
                Item it1 = listItemMove[i].GetComponent<Item>();
                move2(it1, 2);
            }
        }
        cc.activeSearhHint();
    }

    /// <summary>
    /// Targets stay inside the grid because callers only pass tiles above a cell. The new y uses
    /// the same formula as addItem, so the tile lines up with its new row before moveItem is
    /// called.
    /// </summary>
    public void move2(Item _item, int down)
    {
        int i = _item._i;
        int j = _item._j;

        Matrix.mt[i, j] = -1;
        Matrix.mt[i + down, j] = _item._idItem;

        _item.setIJ(i + down, j);
        _item._y = (Config.yStart) - (i + down) * Config.itemHeight;

        _item.isActive = true;
        _item.moveItem();
    }

    /// <summary>
    /// Mirror of moveLevel2: tiles below the cells move toward lower row numbers, two rows for
    /// those past both cells in a shared column and one row otherwise.
    /// </summary>
    public void moveLevel3(int i1, int j1, int i2, int j2)
    {
        List<GameObject> listItemNotMove1 = new List<GameObject>();
        List<GameObject> listItemNotMove2 = new List<GameObject>();
        List<GameObject> listItemMove = new List<GameObject>();

        for (int i = 0; i < list_item.Count; i++)
        {
            Item item = list_item[i].GetComponent<Item>();

            if (j1 == j2)
            {
                if (item._j == j1)
                {
                    if (item._i > i1 && item._i > i2)
                    {
                        listItemMove.Add(list_item[i]);
                    }

                    if (item._i > i1 && item._i < i2)
                    {
                        listItemNotMove1.Add(list_item[i]);
                    }

                    if (item._i < i1 && item._i > i2)
                    {
                        listItemNotMove1.Add(list_item[i]);
                    }
                }
            }
            else
            {
                if (item._j == j1 && item._i > i1)
                {
                    listItemNotMove1.Add(list_item[i]);
                }
                else if (item._j == j2 && item._i > i2)
                {
                    listItemNotMove2.Add(list_item[i]);
                }
            }
        }

        // Forward order moves the upper tiles first, so no tile's old cell is cleared over a
        // freshly written id. For cells at rows 1 and 3, row 2 goes to 1, then rows 4 and 5 go to
        // 2 and 3.
        for (int i = 0; i < listItemNotMove1.Count; i++)
        {
            if (listItemNotMove1[i] != null)
            {
                Item it1 = listItemNotMove1[i].GetComponent<Item>();
                move3(it1, 1);
            }
        }

        for (int i = 0; i < listItemNotMove2.Count; i++)
        {
            if (listItemNotMove2[i] != null)
            {
                Item it1 = listItemNotMove2[i].GetComponent<Item>();
                move3(it1, 1);
            }
        }

        for (int i = 0; i < listItemMove.Count; i++)
        {
            if (listItemMove[i] != null)
            {
                Item it1 = listItemMove[i].GetComponent<Item>();
                move3(it1, 2);
            }
        }

        cc.activeSearhHint();
    }

    /// <summary>
    /// Moves the tile up by down rows, clearing its old cell first and recomputing y from the new
    /// row.
    /// </summary>
    public void move3(Item _item, int down)
    {
        int i = _item._i;
        int j = _item._j;

        Matrix.mt[i, j] = -1;
        Matrix.mt[i - down, j] = _item._idItem;

        _item.setIJ(i - down, j);
        _item._y = (Config.yStart) - (i - down) * Config.itemHeight;

        _item.isActive = true;
        _item.moveItem();
    }

    /// <summary>
    /// Horizontal version, toward higher columns. In a shared row, tiles left of both cells move
    /// right two. Tiles between the cells move right one and land in the first or second list
    /// depending on which cell is on the left. In different rows, tiles left of each cell move
    /// right one.
    /// </summary>
    public void moveLevel4(int i1, int j1, int i2, int j2)
    {
        List<GameObject> listItemNotMove1 = new List<GameObject>();
        List<GameObject> listItemNotMove2 = new List<GameObject>();
        List<GameObject> listItemMove = new List<GameObject>();

        for (int i = 0; i < list_item.Count; i++)
        {
            Item item = list_item[i].GetComponent<Item>();

            if (i1 == i2)
            {
                if (item._i == i1)
                {
                    if (item._j < j1 && item._j < j2)
                    {
                        listItemMove.Add(list_item[i]);
                    }

                    if (item._j < j1 && item._j > j2)
                    {
                        listItemNotMove1.Add(list_item[i]);
                    }

                    if (item._j > j1 && item._j < j2)
                    {
                        listItemNotMove2.Add(list_item[i]);
                    }
                }
            }
            else
            {
                if (item._i == i1 && item._j < j1)
                {
                    listItemNotMove1.Add(list_item[i]);
                }

                else if (item._i == i2 && item._j < j2)
                {
                    listItemNotMove2.Add(list_item[i]);
                }
            }
        }

        Debug.Log(listItemNotMove1.Count + "  " + listItemNotMove2.Count + "  " + listItemMove.Count);

        // Walking backwards moves the rightmost tiles of a row first, so a tile never lands on a
        // cell that a later move would reset to -1.
        for (int i = listItemNotMove1.Count - 1; i > -1; i--)
        {
            if (listItemNotMove1[i] != null)
            {
                Item it1 = listItemNotMove1[i].GetComponent<Item>();
                move4(it1, 1);
            }
        }


        for (int i = listItemNotMove2.Count - 1; i > -1; i--)
        {
            if (listItemNotMove2[i] != null)
            {
                Item it1 = listItemNotMove2[i].GetComponent<Item>();
                move4(it1, 1);
            }
        }

        for (int i = listItemMove.Count - 1; i > -1; i--)
        {
            if (listItemMove[i] != null)
            {
                Item it1 = listItemMove[i].GetComponent<Item>();
                move4(it1, 2);
            }
        }
        cc.activeSearhHint();
    }

    /// <summary>
    /// Moves the tile right by down columns and recomputes x with the same column formula addItem
    /// uses.
    /// </summary>
    public void move4(Item _item, int down)
    {
        int i = _item._i;
        int j = _item._j;

        Matrix.mt[i, j] = -1;
        Matrix.mt[i, j + down] = _item._idItem;

        _item.setIJ(i, j + down);
        _item._x = Config.xStart + (j + down) * Config.itemWidth;

        _item.isActive = true;
    }

    /// <summary>
    /// Mirror of moveLevel4, shifting tiles right of the cells toward lower columns. The forward
    /// walks below move the leftmost tiles first.
    /// </summary>
    public void moveLevel5(int i1, int j1, int i2, int j2)
    {
        List<GameObject> listItemNotMove1 = new List<GameObject>();
        List<GameObject> listItemNotMove2 = new List<GameObject>();
        List<GameObject> listItemMove = new List<GameObject>();

        for (int i = 0; i < list_item.Count; i++)
        {
            Item item = list_item[i].GetComponent<Item>();

            if (i1 == i2)
            {
                if (item._i == i1)
                {
                    if (item._j > j1 && item._j > j2)
                    {
                        listItemMove.Add(list_item[i]);
                    }

                    if (item._j > j1 && item._j < j2)
                    {
                        listItemNotMove1.Add(list_item[i]);
                    }

                    if (item._j < j1 && item._j > j2)
                    {
                        listItemNotMove2.Add(list_item[i]);
                    }
                }
            }
            else
            {
                if (item._i == i1 && item._j > j1)
                {
                    listItemNotMove1.Add(list_item[i]);
                }

                else if (item._i == i2 && item._j > j2)
                {
                    listItemNotMove2.Add(list_item[i]);
                }
            }
        }

        for (int i = 0; i < listItemNotMove1.Count; i++)
        {
            if (listItemNotMove1[i] != null)
            {
                Item it1 = listItemNotMove1[i].GetComponent<Item>();
                move5(it1, 1);
            }
        }

        for (int i = 0; i < listItemNotMove2.Count; i++)
        {
            if (listItemNotMove2[i] != null)
            {
                Item it1 = listItemNotMove2[i].GetComponent<Item>();
                move5(it1, 1);
            }
        }

        for (int i = 0; i < listItemMove.Count; i++)
        {
            if (listItemMove[i] != null)
            {
                Item it1 = listItemMove[i].GetComponent<Item>();
                move5(it1, 2);
            }
        }
        cc.activeSearhHint();
    }

    /// <summary>
    /// Moves the tile left by down columns, clearing its old cell before writing the new one.
    /// </summary>
    public void move5(Item _item, int down)
    {
        int i = _item._i;
        int j = _item._j;

        Matrix.mt[i, j] = -1;
        Matrix.mt[i, j - down] = _item._idItem;

        _item.setIJ(i, j - down);
        _item._x = Config.xStart + (j - down) * Config.itemWidth;

        _item.isActive = true;
        _item.moveItem();

    }

    /// <summary>
    /// In the left cell's row, tiles left of it shift right one, and in the right cell's row, tiles
    /// right of it shift left one. The left cell is whichever has the smaller column; on a tie,
    /// (i2, j2) counts as left.
    /// </summary>
    public void moveLevel67(int i1, int j1, int i2, int j2)
    {
        List<GameObject> listItemNotMove = new List<GameObject>();
        List<GameObject> listItemMove = new List<GameObject>();

        for (int i = 0; i < list_item.Count; i++)
        {
            Item item = list_item[i].GetComponent<Item>();

            if (j1 < j2)
            {
                if (item._i == i1 && item._j < j1)
                {
                    listItemNotMove.Add(list_item[i]);
                }

                if (item._i == i2 && item._j > j2)
                {
                    listItemMove.Add(list_item[i]);
                }
            }

            else
            {
                if (item._i == i2 && item._j < j2)
                {
                    listItemNotMove.Add(list_item[i]);
                }

                if (item._i == i1 && item._j > j1)
                {
                    listItemMove.Add(list_item[i]);
                }
            }
        }

        // Rightward shifts run backwards (rightmost first) and leftward shifts run forwards
        // (leftmost first), for the same overwrite reason as in moveLevel2.
        for (int i = listItemNotMove.Count - 1; i > -1; i--)
        {
            if (listItemNotMove[i] != null)
            {
                Item it1 = listItemNotMove[i].GetComponent<Item>();
                move67(it1, 0);
            }
        }

        for (int i = 0; i < listItemMove.Count; i++)
        {
            if (listItemMove[i] != null)
            {
                Item it1 = listItemMove[i].GetComponent<Item>();
                move67(it1, 1);
            }
        }

        cc.activeSearhHint();
    }

    /// <summary>
    /// A down of 0 means one column right, and any other value means one column left.
    /// </summary>
    public void move67(Item _item, int down)
    {
        int i = _item._i;
        int j = _item._j;

        Matrix.mt[i, j] = -1;
        if (down == 0)
        {
            Matrix.mt[i, j + 1] = _item._idItem;
            _item.setIJ(i, j + 1);
            _item._x = Config.xStart + (j + 1) * Config.itemWidth;
        }

        else
        {
            Matrix.mt[i, j - 1] = _item._idItem;
            _item.setIJ(i, j - 1);
            _item._x = Config.xStart + (j - 1) * Config.itemWidth;
        }

        _item.isActive = true;
        _item.moveItem();
    }

    /// <summary>
    /// Column version of moveLevel67: tiles above the upper cell drop one row, and tiles below the
    /// lower cell rise one row. On a row tie, (i2, j2) counts as the upper cell.
    /// </summary>
    public void moveLevel89(int i1, int j1, int i2, int j2)
    {
        List<GameObject> listItemNotMove = new List<GameObject>();
        List<GameObject> listItemMove = new List<GameObject>();

        for (int i = 0; i < list_item.Count; i++)
        {
            Item item = list_item[i].GetComponent<Item>();

            if (i1 < i2)
            {
                if (item._j == j1 && item._i < i1)
                {
                    listItemNotMove.Add(list_item[i]);
                }

                if (item._j == j2 && item._i > i2)
                {
                    listItemMove.Add(list_item[i]);
                }
            }

            else
            {
                if (item._j == j2 && item._i < i2)
                {
                    listItemNotMove.Add(list_item[i]);
                }

                if (item._j == j1 && item._i > i1)
                {
                    listItemMove.Add(list_item[i]);
                }
            }
        }

        // Drops run lowest tile first and rises run highest tile first, so no freshly written id
        // is cleared.
        for (int i = listItemNotMove.Count - 1; i > -1; i--)
        {
            if (listItemNotMove[i] != null)
            {
                Item it1 = listItemNotMove[i].GetComponent<Item>();
                move89(it1, 0);
            }
        }

        for (int i = 0; i < listItemMove.Count; i++)
        {
            if (listItemMove[i] != null)
            {
                Item it1 = listItemMove[i].GetComponent<Item>();
                move89(it1, 1);
            }
        }
        cc.activeSearhHint();
    }

    /// <summary>
    /// A down of 0 means one row down, and any other value means one row up, with y recomputed to
    /// match.
    /// </summary>
    public void move89(Item _item, int down)
    {
        int i = _item._i;
        int j = _item._j;

        Matrix.mt[i, j] = -1;
        if (down == 0)
        {
            Matrix.mt[i + 1, j] = _item._idItem;
            _item.setIJ(i + 1, j);
            _item._y = (Config.yStart) - (i + 1) * Config.itemHeight;
        }

        else
        {
            Matrix.mt[i - 1, j] = _item._idItem;
            _item.setIJ(i - 1, j);
            _item._y = (Config.yStart) - (i - 1) * Config.itemHeight;
        }

        _item.isActive = true;
        _item.moveItem();
    } 
    #region AddListenEvent

    /// <summary>
    /// Starts a fresh run at level 1, saving level and score to PlayerPrefs before building the
    /// board with the current Config size.
    /// </summary>
    public void ButtonNewGame()
    {
        audioButton.GetComponent<AudioSource>().Play();
        ControlClick.level = 1;
        PlayerPrefs.SetInt("Level", ControlClick.level);
        ControlClick.isUpdateStage = true;
        ControlClick.isUpdateScore = true;
        ControlClick.score = 0;
        PlayerPrefs.SetFloat("Score", 0);
        // Time is 240 minus 5 seconds per level past the first, floored at 90. Level 1 gives 240,
        // level 20 gives 145, and level 40 would give 45, which is raised to 90.
        ControlClick.time = 240 - ((ControlClick.level - 1) * 5);
        if (ControlClick.time <= 90f)
        {
            ControlClick.time = 90f;
        }
        ControlClick.currentTime = ControlClick.time;
        ControlClick.isSoundWin = false;
        // A Hint preference of 0, or no stored value, gives 5 hints. Any other stored value gives
        // 10.
        if (PlayerPrefs.GetInt("Hint") == 0)
            ControlClick.numHint = 5;
        else
            ControlClick.numHint = 10;

        Matrix.RandomMT();
        addItem();
        showEffect(0);

        //an mu hien hien het thanh UI new game di
        foreach (Transform child in UIInGame.transform)
        {
            child.gameObject.SetActive(true);
        }

        foreach (Transform child in UIReady.transform)
        {
            child.gameObject.SetActive(true);
        }

        foreach (Transform child in UIGameMode.transform)
        {
            child.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles hard mode without rebuilding the board. The new Config size, spacing and prefab
    /// scale take effect at the next matrix generation and addItem call.
    /// </summary>
    public void ButtonHardMode()
    {
        if (isHardmode == false)
        {
            isHardmode = true;
            Config.row = Config.rowHard;
            Config.col = Config.colHard;
            // Spacing spreads the grid across the playfield: the first column sits at xStart and
            // the last at xEnd, so 14 columns give 13 gaps. Rows span from yStart down to yEnd the
            // same way.
            Config.itemWidth = (Config.xEnd - Config.xStart) / (Config.col - 1);
            Config.itemHeight = (Config.yStart - Config.yEnd) / (Config.row - 1);
            item.gameObject.transform.localScale = new Vector3(Config.xScale, Config.yScale, 1f);
            foreach (Transform child in HardMode.transform)
            {
                child.gameObject.SetActive(true);
            }
        }
        else
        {
            // Back to the normal 6-by-14 board, the size Matrix.showMT prints.
            Config.row = 6;
            Config.col = 14;
            Config.itemWidth = (Config.xEnd - Config.xStart) / (Config.col - 1);
            Config.itemHeight = (Config.yStart - Config.yEnd) / (Config.row - 1);
            isHardmode = false;
            item.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            foreach (Transform child in HardMode.transform)
            {
                child.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Resumes from the saved Level and Score. A missing Level reads as 0, and time becomes 240 + 5
    /// = 245.
    /// </summary>
    public void ButtonContinue()
    {
        audioButton.GetComponent<AudioSource>().Play();
        ControlClick.level = PlayerPrefs.GetInt("Level");
        ControlClick.score = PlayerPrefs.GetFloat("Score");
        ControlClick.isUpdateStage = true;
        ControlClick.isUpdateScore = true;
        ControlClick.time = 240 - ((ControlClick.level - 1) * 5);
        if (ControlClick.time <= 90f)
        {
            ControlClick.time = 90f;
        }
        ControlClick.currentTime = ControlClick.time;
        ControlClick.isSoundWin = false;
        // Level 1 takes hints from the Hint preference. Later levels restore SaveHint, which Start
        // set to 5 on a first run.
        if (ControlClick.level == 1)
        {
            if (PlayerPrefs.GetInt("Hint") == 0)
                ControlClick.numHint = 5;
            else
                ControlClick.numHint = 10;
        }
        else
        {
            ControlClick.numHint = PlayerPrefs.GetInt("SaveHint");
        }

        Matrix.RandomMT();
        addItem();
        showEffect(0);

        foreach (Transform child in UIInGame.transform)
        {
            child.gameObject.SetActive(true);
        }

        foreach (Transform child in UIReady.transform)
        {
            child.gameObject.SetActive(true);
        }

        foreach (Transform child in UIGameMode.transform)
        {
            child.gameObject.SetActive(false);
        }

        ControlClick.isHint = false;
    }

    /// <summary>
    /// Builds a board through TestRandomMT, which fills only countLevel[Matrix.level] cells.
    /// Matrix.level is separate from ControlClick.level. Score and hints are left as they were, and
    /// no clamp is needed because level 1 always gives 240.
    /// </summary>
    public void ButtonCampain()
    {
        ControlClick.level = 1;
        ControlClick.time = 240 - ((ControlClick.level - 1) * 5);
        ControlClick.currentTime = ControlClick.time;
        ControlClick.isSoundWin = false;

        Matrix.TestRandomMT();
        addItem();
        showEffect(0);

        foreach (Transform child in UIInGame.transform)
        {
            child.gameObject.SetActive(true);
        }

        foreach (Transform child in UIReady.transform)
        {
            child.gameObject.SetActive(true);
        }

        foreach (Transform child in UIGameMode.transform)
        {
            child.gameObject.SetActive(false);
        }
    }

    public void ActiveSearchHint()
    {
    }
    #endregion
}
