/*
 * Runs the core of a pair-matching tile game. Each frame it advances a countdown, handles the win
 * and time-out states, and turns two mouse clicks on tiles into a match attempt. A match needs
 * equal item ids and a path through empty cells of the shared grid Matrix.mt, where -1 marks an
 * empty cell. The path is found by straight, L, U, U-L and Z shape tests, tried in that order,
 * which fill a list of (row, column) points. A successful match clears both cells, adds 100 points
 * and draws the path with three line renderers, which Update collapses 0.1 s later. Round state
 * lives in static fields, and the hint search runs the same path tests over the whole grid,
 * calling the manager's swapItem until some pair can connect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Update does nothing until the static isReady becomes true, and this class itself only ever sets
/// it to false; Start must have run first so the cached renderers and audio sources exist.
/// </summary>
public class ControlClick : MonoBehaviour
{

    /// <summary>
    /// The first and second selected tiles; _item1 is null while no selection is pending, and every
    /// path through CheckEat sets both back to null.
    /// </summary>
    public Item _item1, _item2;

    /// <summary>
    /// Current level number; the win save stores level + 1 under the Level key.
    /// </summary>
    public static int level;

    /// <summary>
    /// Running score: +100 per match, plus 20 per frame while the win bonus drains the clock.
    /// </summary>
    public static float score;

    /// <summary>
    /// Full round length; fillAmount divides by it, so it should be nonzero once the clock runs.
    /// </summary>
    public static float time;

    /// <summary>
    /// Seconds left: falls by real time each frame, by 5 for each wrong pick, and 100 times faster
    /// during the win bonus.
    /// </summary>
    public static float currentTime;

    public static bool isReady;

    /// <summary>
    /// While true the clock stops and clicks are ignored, but drawn paths still expire.
    /// </summary>
    public static bool isPause;

    /// <summary>
    /// Set when the manager's item list is empty after a match; Update then converts leftover time
    /// into score.
    /// </summary>
    public static bool isWin;

    /// <summary>
    /// Set when the clock drops below zero; afterwards Update only keeps the best score current.
    /// </summary>
    public static bool isEnd;

    public static bool isNextLevel;

    /// <summary>
    /// While true, Update reruns the hint search every frame; a successful match clears it and
    /// parks the borders.
    /// </summary>
    public static bool isHint;

    /// <summary>
    /// Signal for other code to refresh the score display; this class only ever sets it to true.
    /// </summary>
    public static bool isUpdateScore;

    /// <summary>
    /// Raised once, when the win bonus has finished draining the clock.
    /// </summary>
    public static bool isUpdateStage;

    public static bool isReplay;

    public static int numHint = 5;

    /// <summary>
    /// Remaining-time ratio currentTime / time, for example 15 of 60 seconds gives 0.25; it can dip
    /// below 0 on the frame the time runs out.
    /// </summary>
    public static float fillAmount = 1;

    public Material lineMat;

    /// <summary>
    /// Grid manager taken from the main camera; its list_item count decides the win and stops the
    /// hint loop when the board is empty.
    /// </summary>
    ManagerItem _manager;

    

    public static bool isOnClickItem = true;

    bool isDraw;
    /// <summary>
    /// Grid cells of the last matched pair, written on each successful match.
    /// </summary>
    int _x1, _x2, _y1, _y2;

    Vector3[] vertex;
    Vector2[] uv_mesh;
    /// <summary>
    /// Three segments cover the longest drawn path, a chain of four points; the two borders frame a
    /// hint pair.
    /// </summary>
    public GameObject lineRd1, lineRd2, lineRd3;
    public GameObject border1, border2;

    LineRenderer lrd1, lrd2, lrd3;

    public GameObject UIVictory, UITimeOut;

    /// <summary>
    /// Seconds since the last path was drawn; once past 0.1 s, Update collapses the lines every
    /// frame.
    /// </summary>
    float timeAddLine = 0f;

    public GameObject soundClick, soundFusion, soundWin, soundLose, soundSwap, soundWrong;

    AudioSource click, fusion, wrong;

    /// <summary>
    /// Guards the one-time win save, win sound and victory screen.
    /// </summary>
    public static bool isSoundWin = false;

    // Use this for initialization
    void Start()
    {
        // Components are cached once so the per-frame and drawing code avoids repeated lookups.
        _manager = Camera.main.GetComponent<ManagerItem>();
        lrd1 = lineRd1.GetComponent<LineRenderer>();
        lrd2 = lineRd2.GetComponent<LineRenderer>();
        lrd3 = lineRd3.GetComponent<LineRenderer>();
        // Static fields keep their values across scene loads, so the round flags are cleared each
        // time this component starts.
        isReady = false;
        isPause = false;
        isWin = false;
        isEnd = false;
        isReplay = false;
        click = soundClick.GetComponent<AudioSource>();
        fusion = soundFusion.GetComponent<AudioSource>();
        wrong = soundWrong.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing runs, not even line expiry, until the round is marked ready.
        if (!isReady)
        {
            return;
        }

        // Line expiry comes before the pause check, so a drawn path still vanishes while the game
        // is paused.
        timeAddLine += Time.deltaTime;
        if (timeAddLine > 0.1f)
        {
            RemoveLine();
        }

        if (isPause)
        {
            isUpdateScore = true;
            return;
        }
        // Win bonus: the clock drains at 100 times real speed and each frame adds 20 points. For
        // example, 30 s left at 60 frames per second drains about 1.67 s per frame, so it lasts
        // about 18 frames and adds about 360 points.
        if (isWin)
        {
            if (currentTime > 0)
            {
                currentTime -= Time.deltaTime * 100;
                score += 20;
                isUpdateScore = true;
                fillAmount = currentTime / time;
            }
            else if (isSoundWin == false)
            {
                // Runs once, after the clock is drained: it saves the next level, the score and
                // the best score, then activates every child of the victory UI.
                // PlayerPrefs.GetFloat returns 0 when no HighScore is stored yet.
                isUpdateStage = true;
                isSoundWin = true;
                PlayerPrefs.SetInt("Level", level + 1);
                PlayerPrefs.SetFloat("Score", score);

                if (score > PlayerPrefs.GetFloat("HighScore"))
                {
                    PlayerPrefs.SetFloat("HighScore", score);
                }
                //Hien thanh cong
                soundWin.GetComponent<AudioSource>().Play();
                foreach (Transform child in UIVictory.transform)
                {
                    child.gameObject.SetActive(true);
                }
            }
            return;
        }
        else if (isEnd)
        {
            // Time-out state only keeps the best score current; the clock and clicks no longer
            // run.
            if (score > PlayerPrefs.GetFloat("HighScore"))
            {
                PlayerPrefs.SetFloat("HighScore", score);
            }
            return;
        }
        // Normal play: the clock runs in real seconds.
        currentTime -= Time.deltaTime;
        fillAmount = currentTime / time;
        // Crossing zero ends the round, but the rest of this frame still runs, so a hint or a
        // click on this frame is still handled.
        if (currentTime < 0)
        {
            isEnd = true;
            //Game Over
            soundLose.GetComponent<AudioSource>().Play();
            foreach (Transform child in UITimeOut.transform)
            {
                child.gameObject.SetActive(true);
            }
        }

        if (isHint)
        {
            activeSearhHint();
        }

        // A Fire1 press casts a 3D physics ray up to 100 units from the mouse position; only
        // colliders tagged Item are handled.
        if (Input.GetButtonDown("Fire1"))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.collider.tag == "Item")
                {
                    //Phat am thanh
                    onClick(hit.collider.gameObject.GetComponent<Item>());
                }
            }
        }
    }
    /// <summary>
    /// Clicking the same tile twice reaches CheckEat with equal positions, where it is rejected as
    /// a wrong pick with the time penalty.
    /// </summary>
    public void onClick(Item _item)
    {
        click.Play();
        // A selected tile shrinks to 0.8 and turns 30 degrees; releaseItem restores scale 1 and
        // rotation 0.
        if (_item1 == null)
        {
            _item1 = _item;
            if (ManagerItem.isHardmode == false)
            {
                _item1.setScale(0.8f);
            }
            else
            {
                _item1.setScaleHardMode(0.8f);
            }
            _item1.setRotation(30);
        }
        else
        {
            _item2 = _item;
            if (ManagerItem.isHardmode == false)
            {
                _item2.setScale(0.8f);
            }
            else
            {
                _item2.setScaleHardMode(0.8f);
            }
            _item2.setRotation(30);
            CheckEat();
        }
    }
    public void CheckEat()
    {
        // A pair is rejected with the penalty when the ids differ, when both picks are the same
        // cell, or when no path shape connects them.
        if (_item1._idItem == _item2._idItem)
        {
            if ((_item1._i != _item2._i) || (_item1._j != _item2._j))
            {
                List<Vector2> line_point = new List<Vector2>();
                if (checkCondition(_item1._i, _item1._j, _item2._i, _item2._j, line_point) == true)
                {
                    //Xoa
                    if (line_point.Count < 5)
                    {
                        _manager.removeItem(_item1._i, _item1._j);
                        _manager.removeItem(_item2._i, _item2._j);
                        // Marking both cells -1 makes them passable for every later path test and
                        // hint search.
                        Matrix.mt[_item1._i, _item1._j] = -1;
                        Matrix.mt[_item2._i, _item2._j] = -1;
                        _x1 = _item1._i;
                        _x2 = _item2._i;
                        _y1 = _item1._j;
                        _y2 = _item2._j;

                        if (ManagerItem.isHardmode  == false)
                        {
                            addLine(line_point);
                        }
                        else
                        {
                            addLineHardMode(line_point);
                        }

                        //Phat am thanh
                        fusion.Play();
                        _item1.removeItem();
                        _item2.removeItem();
                        score += 100;
                        isUpdateScore = true;
                        // The round is won once the manager's item list is empty.
                        if (_manager.list_item.Count == 0)
                        {
                            isWin = true;
                        }
                    }
                    _manager.moveItem(_item1._i, _item1._j, _item2._i, _item2._j);
                    // A match uses up the hint: the borders go back to their parking spot and the
                    // per-frame search stops.
                    if (isHint)
                    {
                        removeBorder();
                        isHint = false;
                    }
                }
                else
                {
                    releaseItem();
                }
                //Huy trang thai
                _item1 = null;
                _item2 = null;
            }
            else
            {
                releaseItem();
            }
        }
        else
        {
            releaseItem();
        }
    }

    public void releaseItem()
    {
        //Phat am thanh
        wrong.Play();
        // Each wrong pick costs 5 seconds, so 12 s left becomes 7 s; the time-out check in Update
        // catches a drop below zero on the next frame.
        currentTime -= 5;
        // Each selected tile is restored to scale 1 and rotation 0, using the hard-mode scaling
        // when that mode is on.
        if (_item1 != null)
        {
            if (ManagerItem.isHardmode == false)
            {
                _item1.setScale(1);
            }
            else
            {
                _item1.setScaleHardMode(1f);
            }
            _item1.setRotation(0);
        }

        if (_item2 != null)
        {
            if (ManagerItem.isHardmode == false)
            {
                _item2.setScale(1);
            }
            else
            {
                _item2.setScaleHardMode(1f);
            }
            _item2.setRotation(0);
        }
        _item1 = null;
        _item2 = null;
    }

    /// <summary>
    /// Scans every occupied cell in row-major order and compares it with every other cell that
    /// holds the same id, stopping at the first pair that checkCondition accepts. The pair is
    /// appended to the caller's list as two (row, column) vectors, and the list is returned. When
    /// no pair connects, nothing is appended. Each pair is tested from both ends, so a 6 by 10 grid
    /// can mean up to 60 × 60 full path checks.
    /// </summary>
    public static List<Vector2> search(List<Vector2> return_point)
    {
        for (int i = 0; i < Config.row; i++)
        {
            for (int j = 0; j < Config.col; j++)
            {
                int idItem = Matrix.mt[i, j];
                if (idItem == -1)
                {
                    continue;
                }

                for (int i1 = 0; i1 < Config.row; i1++)
                {
                    for (int j1 = 0; j1 < Config.col; j1++)
                    {
                        if (idItem == Matrix.mt[i1, j1])
                        {
                            if ((i != i1) || (j != j1))
                            {
                                List<Vector2> line_point = new List<Vector2>();
                                if (checkCondition(i, j, i1, j1, line_point))
                                {
                                    //Trả về vectơ
                                    return_point.Add(new Vector2(i, j));
                                    return_point.Add(new Vector2(i1, j1));
                                    return return_point;
                                }
                            }
                        }
                    }
                }
            }
        }

        return return_point;
    }
    public bool searchHint()
    {
        List<Vector2> return_point = new List<Vector2>();
        search(return_point);

        // With a fresh empty list, any hit leaves exactly two points, so a count of 2 means a
        // connectable pair was found.
        if (return_point.Count == 2)
        {
            Vector2 point1 = return_point[0];
            Vector2 point2 = return_point[1];
            setPosBorder(point1.x, point1.y, point2.x, point2.y);
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Calls the manager's swapItem, with a swap sound each time, until some pair can connect or no
    /// items remain. Update calls this every frame while isHint is set, so the whole search reruns
    /// each frame until a match clears the hint.
    /// </summary>
    public void activeSearhHint()
    {
        while (searchHint() == false && (_manager.list_item.Count != 0))
        {
            //Phat am thanh
            soundSwap.GetComponent<AudioSource>().Play();

            _manager.swapItem();
        }

        isOnClickItem = true;

    }
    /// <summary>
    /// x is the grid row and y the column: the column sets world x to the right of xStart, and the
    /// row moves world y down from yStart. For example, row 2, column 3 lands at (xStart +
    /// 3·itemWidth, yStart - 2·itemHeight). Nothing moves unless a hint is active.
    /// </summary>
    public void setPosBorder(float x1, float y1, float x2, float y2)
    {
        if (isHint)
        {
            if (ManagerItem.isHardmode == false)
            {
                border1.transform.position = new Vector3(Config.xStart + y1 * Config.itemWidth, Config.yStart - x1 * Config.itemHeight, 0);
                border2.transform.position = new Vector3(Config.xStart + y2 * Config.itemWidth, Config.yStart - x2 * Config.itemHeight, 0);

                border1.transform.localScale = new Vector3(1, 1, 1);
                border2.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                border1.transform.position = new Vector3(Config.xStart + y1 * Config.itemWidthHardMode, Config.yStart - x1 * Config.itemHeightHardMode, 0);
                border2.transform.position = new Vector3(Config.xStart + y2 * Config.itemWidthHardMode, Config.yStart - x2 * Config.itemHeightHardMode, 0);

                border1.transform.localScale = new Vector3(Config.xScale, Config.yScale, 1);
                border2.transform.localScale = new Vector3(Config.xScale, Config.yScale, 1);
            }
        }
    }
    /// <summary>
    /// Parks both borders at (0, -10, 0) instead of disabling them; setPosBorder moves them back
    /// into place.
    /// </summary>
    public void removeBorder()
    {
        border1.transform.position = new Vector3(0, -10, 0);
        border2.transform.position = new Vector3(0, -10, 0);
    }

    //Ham kiem tra dieu kien
    public static bool checkCondition(int i1, int j1, int i2, int j2, List<Vector2> line_point)
    {
        // Both ends must hold a tile. The shapes are then tried in a fixed order and the first
        // success wins, leaving its points in line_point: straight gives 2 points, L gives 3, and
        // U, U-L and Z give 4.
        if (Matrix.mt[i1, j1] == -1 || Matrix.mt[i2, j2] == -1)
        {
            return false;
        }
        // Each attempt starts from an empty list, because a failed attempt can leave points
        // behind, for example a U-L try whose U half succeeded while its straight leg failed.
        line_point.Clear();
        bool flag = checkLine(i1, j1, i2, j2, line_point);
        if (flag == true)
        {
            addIJToListPoint(i1, j1, line_point);
            addIJToListPoint(i2, j2, line_point);
            return true;
        }

        line_point.Clear();
        flag = checkL(i1, j1, i2, j2, line_point);
        if (flag == true)
        {
            return true;
        }

        line_point.Clear();
        // Passing true makes checkU append both ends after its two bend points, giving a complete
        // four-point path.
        flag = checkU(i1, j1, i2, j2, true, line_point);
        if (flag == true)
        {
            return true;
        }

        line_point.Clear();
        flag = checkUL(i1, j1, i2, j2, line_point);
        // A U-L path counts only with fewer than five points, because addLine draws chains of two
        // to four points.
        if (flag == true && line_point.Count < 5)
        {
            return true;
        }

        line_point.Clear();
        flag = checkZ(i1, j1, i2, j2, line_point);
        if (flag == true)
        {
            return true;
        }

        return false;

    }

    //Ham kiem tra theo mot duong thang
    public static bool checkLine(int i1, int j1, int i2, int j2, List<Vector2> line_point)
    {
        // Only the cells strictly between the ends are tested, so occupied endpoints do not block.
        // For example, (2,1) to (2,4) checks columns 2 and 3 of row 2. Identical cells pass with
        // an empty loop, cells that share neither row nor column fail, and line_point is left
        // unchanged.
        if (i1 == i2)
        {
            int min = -1, max = -1;

            if (j1 < j2)
            {
                min = j1 + 1;
                max = j2;
            }

            if (j1 > j2)
            {
                min = j2 + 1;
                max = j1;
            }


            for (int k = min; k < max; k++)
            {
                if (Matrix.mt[i1, k] != -1)
                {
                    return false;
                }
            }
            return true;
        }
        else if (j1 == j2)
        {
            int min = -1, max = -1;

            if (i1 < i2)
            {
                min = i1 + 1;
                max = i2;
            }

            if (i1 > i2)
            {
                min = i2 + 1;
                max = i1;
            }
            for (int k = min; k < max; k++)
            {
                if (Matrix.mt[k, j1] != -1)
                {
                    return false;
                }
            }
            return true;
        }

        return false;
    }

    //Ham kiem tra dieu kien L
    public static bool checkL(int i1, int j1, int i2, int j2, List<Vector2> line_point)
    {
        // The two candidate corners are always (i1, j2) and (i2, j1), in an order that depends on
        // the case. If the ends share a row or column, no case applies and both corners stay at
        // (0, 0).
        Vector2 point1 = new Vector2();
        Vector2 point2 = new Vector2();
        if (i1 > i2 && j1 < j2)
        {
            //Ghep duong thang ngang
            point1.x = i2;
            point1.y = j1;
            //Ghep duong thang doc
            point2.x = i1;
            point2.y = j2;
        }
        else if (i1 < i2 && j1 < j2)
        {
            //Ghep duong thang ngang
            point1.x = i1;
            point1.y = j2;
            //Ghep duong thang doc
            point2.x = i2;
            point2.y = j1;
        }
        else if (i1 > i2 && j1 > j2)
        {
            //Ghep duong thang ngang
            point1.x = i2;
            point1.y = j1;
            //Ghep duong thang doc
            point2.x = i1;
            point2.y = j2;
        }
        else if (i1 < i2 && j1 > j2)
        {
            //Ghep duong thang ngang
            point1.x = i2;
            point1.y = j1;
            //Ghep duong thang doc
            point2.x = i1;
            point2.y = j2;
        }
        ////Kiem tra duong thang doc
        if (Matrix.mt[(int)point1.x, (int)point1.y] == -1)
        {
            if (checkLine(i1, j1, (int)point1.x, (int)point1.y, line_point) && checkLine((int)point1.x, (int)point1.y, i2, j2, line_point))
            {
                //Them diem cach ky
                addIJToListPoint((int)point1.x, (int)point1.y, line_point);
                //Them diem goc
                addIJToListPoint(i1, j1, line_point);
                addIJToListPoint(i2, j2, line_point);
                return true;
            }
        }

        // The second corner is tried only if the first is occupied or one of its legs is blocked.
        if (Matrix.mt[(int)point2.x, (int)point2.y] == -1)
        {
            if (checkLine(i1, j1, (int)point2.x, (int)point2.y, line_point) && checkLine((int)point2.x, (int)point2.y, i2, j2, line_point))
            {
                //Them diem cach ky
                addIJToListPoint((int)point2.x, (int)point2.y, line_point);
                //Them diem goc
                addIJToListPoint(i1, j1, line_point);
                addIJToListPoint(i2, j2, line_point);
                return true;

            }
        }
        return false;
    }

    //Ham kiem tra dieu kien U
    public static bool checkU(int i1, int j1, int i2, int j2, bool checkU, List<Vector2> line_point)
    {
        // With checkU true, both ends are appended after the bend points; with false, only the two
        // bend points are added, so checkUL can combine them with a straight leg.
        if (checkU)
        {
            // Two ends on the same edge row or column always connect around the outside, through
            // bends one cell beyond the grid: row or column -1, or Config.row or Config.col.
            if (i1 == i2 && i1 == 0)
            {
                addIJToListPoint(i1 - 1, j1, line_point);
                addIJToListPoint(i2 - 1, j2, line_point);
                addIJToListPoint(i1, j1, line_point);
                addIJToListPoint(i2, j2, line_point);
                return true;
            }

            if (i1 == i2 && i1 == Config.row - 1)
            {
                addIJToListPoint(i1 + 1, j1, line_point);
                addIJToListPoint(i2 + 1, j2, line_point);
                addIJToListPoint(i1, j1, line_point);
                addIJToListPoint(i2, j2, line_point);
                return true;
            }

            if (j1 == j2 && j1 == 0)
            {
                addIJToListPoint(i1, j1 - 1, line_point);
                addIJToListPoint(i2, j2 - 1, line_point);
                addIJToListPoint(i1, j1, line_point);
                addIJToListPoint(i2, j2, line_point);
                return true;
            }

            if (j1 == j2 && j1 == Config.col - 1)
            {
                addIJToListPoint(i1, j1 + 1, line_point);
                addIJToListPoint(i2, j2 + 1, line_point);
                addIJToListPoint(i1, j1, line_point);
                addIJToListPoint(i2, j2, line_point);
                return true;
            }
        }
        else
        {
            if (i1 == i2 && i1 == 0)
            {
                addIJToListPoint(i1 - 1, j1, line_point);
                addIJToListPoint(i2 - 1, j2, line_point);
                return true;
            }

            if (i1 == i2 && i1 == Config.row - 1)
            {
                addIJToListPoint(i1 + 1, j1, line_point);
                addIJToListPoint(i2 + 1, j2, line_point);
                return true;
            }

            if (j1 == j2 && j1 == 0)
            {
                addIJToListPoint(i1, j1 - 1, line_point);
                addIJToListPoint(i2, j2 - 1, line_point);
                return true;
            }

            if (j1 == j2 && j1 == Config.col - 1)
            {
                addIJToListPoint(i1, j1 + 1, line_point);
                addIJToListPoint(i2, j2 + 1, line_point);
                return true;
            }
        }


        // Same row: walk upward while both cells above the ends are empty. The first row whose
        // cross segment is clear gives the bends, and so does the top row, which routes outside at
        // -1. An occupied cell ends that direction, because the vertical legs cannot pass it.
        if (i1 == i2)
        {
            //Ngang
            for (int p = i1 - 1; p > -1; p--)
            {
                if (Matrix.mt[p, j1] == -1 && Matrix.mt[p, j2] == -1)
                {
                    if (checkLine(p, j1, p, j2, line_point) || p == 0)
                    {
                        if (p == 0)
                        {
                            // On the edge row the bend is moved just outside the grid, even when
                            // the edge row itself was clear.
                            p = p - 1;
                        }
                        addIJToListPoint(p, j1, line_point);
                        addIJToListPoint(p, j2, line_point);
                        if (checkU)
                        {
                            addIJToListPoint(i1, j1, line_point);
                            addIJToListPoint(i2, j2, line_point);
                        }
                        return true;
                    }
                }
                else
                {
                    break;
                }
            }

            // The same walk downward; the bottom row routes through row Config.row. For example,
            // (2,1) and (2,5) with empty cells (3,1), (3,5) and row 3 columns 2 to 4 gives (3,1),
            // (3,5), (2,1), (2,5) when the upward walk failed.
            for (int p = i1 + 1; p < Config.row; p++)
            {
                if (Matrix.mt[p, j1] == -1 && Matrix.mt[p, j2] == -1)
                {
                    if (checkLine(p, j1, p, j2, line_point) || p == Config.row - 1)
                    {
                        if (p == Config.row - 1)
                        {
                            p = p + 1;
                        }
                        addIJToListPoint(p, j1, line_point);
                        addIJToListPoint(p, j2, line_point);
                        if (checkU)
                        {
                            addIJToListPoint(i1, j1, line_point);
                            addIJToListPoint(i2, j2, line_point);
                        }
                        return true;
                    }
                }
                else
                {
                    break;
                }
            }
        }
        else if (j1 == j2)
        {
            //Doc
            for (int q = j1 - 1; q > -1; q--)
            {
                if (Matrix.mt[i1, q] == -1 && Matrix.mt[i2, q] == -1)
                {
                    if (checkLine(i1, q, i2, q, line_point) || q == 0)
                    {
                        if (q == 0)
                        {
                            q = q - 1;
                        }
                        addIJToListPoint(i1, q, line_point);
                        addIJToListPoint(i2, q, line_point);
                        if (checkU)
                        {
                            addIJToListPoint(i1, j1, line_point);
                            addIJToListPoint(i2, j2, line_point);
                        }
                        return true;
                    }
                }
                else
                {
                    break;
                }
            }

            for (int q = j1 + 1; q < Config.col; q++)
            {
                if (Matrix.mt[i1, q] == -1 && Matrix.mt[i2, q] == -1)
                {
                    if (checkLine(i1, q, i2, q, line_point) || q == Config.col - 1)
                    {
                        if (q == Config.col - 1)
                        {
                            q = q + 1;
                        }
                        addIJToListPoint(i1, q, line_point);
                        addIJToListPoint(i2, q, line_point);
                        if (checkU)
                        {
                            addIJToListPoint(i1, j1, line_point);
                            addIJToListPoint(i2, j2, line_point);
                        }
                        return true;
                    }
                }
                else
                {
                    break;
                }
            }
        }
        // Reached when the ends share neither a row nor a column, or when every direction was
        // blocked.
        return false;
    }

    //Ham kiem tra dieu kien U-L
    public static bool checkUL(int i1, int j1, int i2, int j2, List<Vector2> line_point)
    {
        // Uses the same two corners as checkL. A U-L path is a U turn between an empty corner and
        // one end, plus a straight leg from that corner to the other end.
        Vector2 point1 = new Vector2();
        Vector2 point2 = new Vector2();
        if (i1 > i2 && j1 < j2)
        {
            //Ghep duong thang ngang
            point1.x = i2;
            point1.y = j1;
            //Ghep duong thang doc
            point2.x = i1;
            point2.y = j2;
        }
        else if (i1 < i2 && j1 < j2)
        {
            //Ghep duong thang ngang
            point1.x = i1;
            point1.y = j2;
            //Ghep duong thang doc
            point2.x = i2;
            point2.y = j1;
        }
        else if (i1 < i2 && j1 > j2)
        {
            //Ghep duong thang ngang
            point1.x = i2;
            point1.y = j1;
            //Ghep duong thang doc
            point2.x = i1;
            point2.y = j2;
        }
        else if (i1 > i2 && j1 > j2)
        {
            //Ghep duong thang ngang
            point1.x = i2;
            point1.y = j1;
            //Ghep duong thang doc
            point2.x = i1;
            point2.y = j2;
        }
        bool flag = false;
        // The straight leg runs along the same row or column as the U's leg at the corner, so the
        // corner needs no point of its own. The two bends followed by the two ends make a
        // four-point chain.
        if (Matrix.mt[(int)point1.x, (int)point1.y] == -1)
        {
            flag = checkU((int)point1.x, (int)point1.y, i2, j2, false, line_point);
            if (flag)
            {
                flag = checkLine(i1, j1, (int)point1.x, (int)point1.y, line_point);
                if (flag)
                {
                    addIJToListPoint(i1, j1, line_point);
                    addIJToListPoint(i2, j2, line_point);
                    return true;
                }
            }

            // The list is cleared before each retry, because a U that succeeded next to a blocked
            // straight leg leaves its bend points behind.
            line_point.Clear();
            flag = checkU(i1, j1, (int)point1.x, (int)point1.y, false, line_point);
            if (flag)
            {
                flag = checkLine(i2, j2, (int)point1.x, (int)point1.y, line_point);
                if (flag)
                {
                    addIJToListPoint(i1, j1, line_point);
                    addIJToListPoint(i2, j2, line_point);
                    return true;
                }
            }
        }

        // The second corner gets the same two tries, with the roles of the ends swapped in the
        // last one.
        if (Matrix.mt[(int)point2.x, (int)point2.y] == -1)
        {
            line_point.Clear();
            flag = checkU((int)point2.x, (int)point2.y, i2, j2, false, line_point);
            if (flag)
            {
                flag = checkLine(i1, j1, (int)point2.x, (int)point2.y, line_point);
                if (flag)
                {
                    addIJToListPoint(i1, j1, line_point);
                    addIJToListPoint(i2, j2, line_point);
                    return true;
                }
            }

            line_point.Clear();
            flag = checkU((int)point2.x, (int)point2.y, i1, j1, false, line_point);
            if (flag)
            {
                flag = checkLine(i2, j2, (int)point2.x, (int)point2.y, line_point);
                if (flag)
                {
                    // This branch adds the second end first, so the drawn chain starts from the
                    // end whose straight leg meets this corner.
                    addIJToListPoint(i2, j2, line_point);
                    addIJToListPoint(i1, j1, line_point);
                    return true;
                }
            }
        }
        return false;
    }

    //Ham kiem tra dieu kien Z
    public static bool checkZ(int i1, int j1, int i2, int j2, List<Vector2> line_point)
    {
        // Looks for two bends inside the rectangle spanned by the ends: first at a row strictly
        // between them, then at a column. Rows are scanned away from one end and the scan stops at
        // the first occupied cell in that end's column, because the leg from that end would be
        // blocked. For example, (1,2) and (4,5) tries rows 2 and 3.
        if (i1 < i2)
        {
            for (int i = i1 + 1; i < i2; i++)
            {
                if (Matrix.mt[i, j1] == -1)
                {
                    if (Matrix.mt[i, j2] == -1)
                    {
                        // The far leg along column j2 and the cross segment along row i must also
                        // be clear; the chain is first end, bend, bend, second end.
                        if (checkLine(i, j2, i2, j2, line_point) && checkLine(i, j2, i, j1, line_point))
                        {
                            addIJToListPoint(i, j1, line_point);
                            addIJToListPoint(i, j2, line_point);
                            addIJToListPoint(i1, j1, line_point);
                            addIJToListPoint(i2, j2, line_point);

                            return true;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }
        // The reverse case scans from the second end, so the break tests cells in column j2.
        if (i1 > i2)
        {

            for (int i = i2 + 1; i < i1; i++)
            {
                if (Matrix.mt[i, j2] == -1)
                {
                    if (Matrix.mt[i, j1] == -1)
                    {
                        if (checkLine(i, j1, i1, j1, line_point) && checkLine(i, j2, i, j1, line_point))
                        {
                            addIJToListPoint(i, j1, line_point);
                            addIJToListPoint(i, j2, line_point);
                            addIJToListPoint(i1, j1, line_point);
                            addIJToListPoint(i2, j2, line_point);
                            return true;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }
        // Column bends work the same way, scanning from the end whose row is tested for the break;
        // ends in the same row skip the row scans above.
        if (j1 < j2)
        {
            for (int j = j1 + 1; j < j2; j++)
            {
                if (Matrix.mt[i1, j] == -1)
                {
                    if (Matrix.mt[i2, j] == -1)
                    {
                        if (checkLine(i2, j, i2, j2, line_point) && checkLine(i1, j, i2, j, line_point))
                        {
                            addIJToListPoint(i1, j, line_point);
                            addIJToListPoint(i2, j, line_point);
                            addIJToListPoint(i1, j1, line_point);
                            addIJToListPoint(i2, j2, line_point);
                            return true;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }
        if (j1 > j2)
        {
            for (int j = j2 + 1; j < j1; j++)
            {
                if (Matrix.mt[i2, j] == -1)
                {
                    if (Matrix.mt[i1, j] == -1)
                    {
                        if (checkLine(i1, j, i1, j1, line_point) && checkLine(i1, j, i2, j, line_point))
                        {
                            addIJToListPoint(i1, j, line_point);
                            addIJToListPoint(i2, j, line_point);
                            addIJToListPoint(i1, j1, line_point);
                            addIJToListPoint(i2, j2, line_point);
                            return true;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Points already in the list are skipped, so overlapping bends or ends lower the count;
    /// whole-number coordinates compare exactly.
    /// </summary>
    public static void addIJToListPoint(int i, int j, List<Vector2> line_point)
    {
        Vector2 v = new Vector2(i, j);
        if (!line_point.Contains(v))
        {
            line_point.Add(v);
        }
    }
    /// <summary>
    /// Grid points become world positions with the same mapping as setPosBorder, and each renderer
    /// gets its two ends at z = -1. Setting timeAddLine to 0 keeps the path visible for about 0.1 s
    /// before Update collapses it.
    /// </summary>
    public void addLine(List<Vector2> line_point)
    {
        lrd1.SetWidth(0.1f, 0.1f);
        lrd2.SetWidth(0.1f, 0.1f);
        lrd3.SetWidth(0.1f, 0.1f);
        timeAddLine = 0;

        // Only counts 2 to 4 are drawn. A straight path uses lrd1 alone, and the other renderers
        // keep their collapsed positions.
        if (line_point.Count == 2)
        {
            //Trường hợp đoạn thẳng
            float i1, i2, j1, j2;
            j1 = Config.xStart + line_point[0].y * Config.itemWidth;
            j2 = Config.xStart + line_point[1].y * Config.itemWidth;
            i1 = Config.yStart - line_point[0].x * Config.itemHeight;
            i2 = Config.yStart - line_point[1].x * Config.itemHeight;

            lrd1.SetPosition(0, new Vector3(j1, i1, -1.0f));
            lrd1.SetPosition(1, new Vector3(j2, i2, -1.0f));

        }
        else if (line_point.Count == 3)
        {
            //Trường hợp duong tu nhau

            float i1, i2, i3,j1, j2, j3;
            // Three points are corner, end, end: lrd1 joins the corner to the second end, and lrd2
            // joins the first end to the corner.
            j1 = Config.xStart + line_point[0].y * Config.itemWidth;
            j2 = Config.xStart + line_point[1].y * Config.itemWidth;
            j3 = Config.xStart + line_point[2].y * Config.itemWidth;
            i1 = Config.yStart - line_point[0].x * Config.itemHeight;
            i2 = Config.yStart - line_point[1].x * Config.itemHeight;
            i3 = Config.yStart - line_point[2].x * Config.itemHeight;
            lrd1.SetPosition(0, new Vector3(j1, i1, -1.0f));
            lrd1.SetPosition(1, new Vector3(j3, i3, -1.0f));

            lrd2.SetPosition(0, new Vector3(j2, i2, -1.0f));
            lrd2.SetPosition(1, new Vector3(j1, i1, -1.0f));

        }
        else if (line_point.Count == 4)
        {
            //Trường hợp đoạn gấp khúc
            float i1, i2, i3, i4;
            float j1, j2, j3, j4;
            // Four points are bend, bend, end, end: the chain runs from the first end to the first
            // bend, across to the second bend, then to the second end.
            j1 = Config.xStart + line_point[0].y * Config.itemWidth;
            j2 = Config.xStart + line_point[1].y * Config.itemWidth;
            j3 = Config.xStart + line_point[2].y * Config.itemWidth;
            j4 = Config.xStart + line_point[3].y * Config.itemWidth;
            i1 = Config.yStart - line_point[0].x * Config.itemHeight;
            i2 = Config.yStart - line_point[1].x * Config.itemHeight;
            i3 = Config.yStart - line_point[2].x * Config.itemHeight;
            i4 = Config.yStart - line_point[3].x * Config.itemHeight;
            lrd1.SetPosition(0, new Vector3(j3, i3, -1.0f));
            lrd1.SetPosition(1, new Vector3(j1, i1, -1.0f));

            lrd2.SetPosition(0, new Vector3(j1, i1, -1.0f));
            lrd2.SetPosition(1, new Vector3(j2, i2, -1.0f));

            lrd3.SetPosition(0, new Vector3(j2, i2, -1.0f));
            lrd3.SetPosition(1, new Vector3(j4, i4, -1.0f));
        }
    }

    /// <summary>
    /// Draws the same chains as addLine using the hard-mode cell size, with the line width scaled
    /// by the same factor; for example, itemWidthHardMode 0.5 gives width 0.05.
    /// </summary>
    public void addLineHardMode(List<Vector2> line_point)
    {
        lrd1.SetWidth(0.1f * Config.itemWidthHardMode, 0.1f * Config.itemWidthHardMode);
        lrd2.SetWidth(0.1f * Config.itemWidthHardMode, 0.1f * Config.itemWidthHardMode);
        lrd3.SetWidth(0.1f * Config.itemWidthHardMode, 0.1f * Config.itemWidthHardMode);
        timeAddLine = 0;

        if (line_point.Count == 2)
        {
            //Trường hợp đoạn thẳng
            float i1, i2, j1, j2;
            j1 = Config.xStart + line_point[0].y * Config.itemWidthHardMode;
            j2 = Config.xStart + line_point[1].y * Config.itemWidthHardMode;
            i1 = Config.yStart - line_point[0].x * Config.itemHeightHardMode;
            i2 = Config.yStart - line_point[1].x * Config.itemHeightHardMode;

            lrd1.SetPosition(0, new Vector3(j1, i1, -1.0f));
            lrd1.SetPosition(1, new Vector3(j2, i2, -1.0f));

        }
        else if (line_point.Count == 3)
        {
            //Trường hợp duong tu nhau

            float i1, i2, i3, j1, j2, j3;
            j1 = Config.xStart + line_point[0].y * Config.itemWidthHardMode;
            j2 = Config.xStart + line_point[1].y * Config.itemWidthHardMode;
            j3 = Config.xStart + line_point[2].y * Config.itemWidthHardMode;
            i1 = Config.yStart - line_point[0].x * Config.itemHeightHardMode;
            i2 = Config.yStart - line_point[1].x * Config.itemHeightHardMode;
            i3 = Config.yStart - line_point[2].x * Config.itemHeightHardMode;
            lrd1.SetPosition(0, new Vector3(j1, i1, -1.0f));
            lrd1.SetPosition(1, new Vector3(j3, i3, -1.0f));

            lrd2.SetPosition(0, new Vector3(j2, i2, -1.0f));
            lrd2.SetPosition(1, new Vector3(j1, i1, -1.0f));

        }
        else if (line_point.Count == 4)
        {
            //Trường hợp đoạn gấp cua
            float i1, i2, i3, i4;
            float j1, j2, j3, j4;
            j1 = Config.xStart + line_point[0].y * Config.itemWidthHardMode;
            j2 = Config.xStart + line_point[1].y * Config.itemWidthHardMode;
            j3 = Config.xStart + line_point[2].y * Config.itemWidthHardMode;
            j4 = Config.xStart + line_point[3].y * Config.itemWidthHardMode;
            i1 = Config.yStart - line_point[0].x * Config.itemHeightHardMode;
            i2 = Config.yStart - line_point[1].x * Config.itemHeightHardMode;
            i3 = Config.yStart - line_point[2].x * Config.itemHeightHardMode;
            i4 = Config.yStart - line_point[3].x * Config.itemHeightHardMode;
            lrd1.SetPosition(0, new Vector3(j3, i3, -1.0f));
            lrd1.SetPosition(1, new Vector3(j1, i1, -1.0f));

            lrd2.SetPosition(0, new Vector3(j1, i1, -1.0f));
            lrd2.SetPosition(1, new Vector3(j2, i2, -1.0f));

            lrd3.SetPosition(0, new Vector3(j2, i2, -1.0f));
            lrd3.SetPosition(1, new Vector3(j4, i4, -1.0f));
        }
    }

    /// <summary>
    /// Collapses every segment to a zero-length line at the world origin instead of disabling the
    /// renderers; Update calls this every frame once 0.1 s has passed since the last drawing.
    /// </summary>
    public void RemoveLine()
    {
        lrd1.SetPosition(0, Vector3.zero);
        lrd1.SetPosition(1, Vector3.zero);
        lrd2.SetPosition(0, Vector3.zero);
        lrd2.SetPosition(1, Vector3.zero);
        lrd3.SetPosition(0, Vector3.zero);
        lrd3.SetPosition(1, Vector3.zero);
    }
}
