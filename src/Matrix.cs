/*
 * Holds the board as a static grid of tile ids and fills it with random pairs. Ids are drawn
 * without repetition from 0 to maxImage - 1 until the pool is empty, then the pool refills. Each
 * drawn id is written into two cells picked at random from those not yet filled. RandomMT and
 * RandomMTHardMode fill a whole board sized from Config, while TestRandomMT starts every cell at
 * -1 and fills only a per-level count. Other scripts read and write mt directly, and each rebuild
 * replaces the array.
 */
using UnityEngine;
using System.Collections.Generic;

public class Matrix : MonoBehaviour
{
    /// <summary>
    /// Indexed as [row, column]. Each generator allocates a new array.
    /// </summary>
    public static int[,] mt;
    public static int maxImage = 21;
    public static int level; //0 - 49
    /// <summary>
    /// Only entry 0 is set, in Start, so every other level count stays 0.
    /// </summary>
    public static int[] countLevel = new int[50];

    // Use this for initialization
    void Start()
    {
        countLevel[0] = 8;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Regenerates until ControlClick.search leaves exactly two entries in list_check, with no
    /// limit on retries.
    /// </summary>
    public static void ReRandomMT()
    {
        mt = new int[(int)Config.row, (int)Config.col];
        while (true)
        {
            RandomMT();
            List<Vector2> list_check = new List<Vector2>();
            ControlClick.search(list_check);
            if (list_check.Count == 2)
            {
                break;
            }
        }
    }

    //dung so chan
    public static void RandomMT()
    {

        mt = new int[(int)Config.row, (int)Config.col];

        //tao mang chua 21 cap item to deu nhau
        List<int> list_maxItem = new List<int>();

        InitMaxItem(list_maxItem);


        List<Vector2> list_point = new List<Vector2>();
        for (int i = 0; i < Config.row; i++)
        {
            for (int j = 0; j < Config.col; j++)
            {
                list_point.Add(new Vector2(i, j));
            }
        }

        // Places row * col / 2 pairs. A 6-by-14 board has 84 cells and 42 pairs, which is two full
        // passes through the 21 ids, so every id fills four cells. An odd cell count leaves one
        // cell at the array default of 0.
        for (int j = ((int)Config.row * (int)Config.col) / 2, i = 0; i < j; i++)
        {
            int id = getRandomIndex(0, list_maxItem.Count - 1);

            //tinh ngau nhien cap item
            int random_maxItem_tmp = list_maxItem[id];
            list_maxItem.Remove(list_maxItem[id]);

            //tinh xem phan tu nam o vi tri nao trong ma tran
            addIJ(random_maxItem_tmp, list_point);
            addIJ(random_maxItem_tmp, list_point);

            //khoi tao lai list maxItem
            if (list_maxItem.Count == 0)
            {
                // Refilling the empty pool starts the next pass, so ids stay evenly spread across
                // the board.
                InitMaxItem(list_maxItem);
            }
        }
    }



    //dung so chan
    public static void RandomMTHardMode()
    {
        // Same pairing as RandomMT, sized with the hard-mode row and column counts.
        mt = new int[(int)Config.rowHard, (int)Config.colHard];

        List<int> list_maxItem = new List<int>();

        InitMaxItem(list_maxItem);

        List<Vector2> list_point = new List<Vector2>();
        for (int i = 0; i < (int)Config.rowHard; i++)
        {
            for (int j = 0; j < (int)Config.colHard; j++)
            {
                list_point.Add(new Vector2(i, j));
            }
        }

        for (int j = ((int)Config.rowHard * (int)Config.colHard) / 2, i = 0; i < j; i++)
        {
            int id = getRandomIndex(0, list_maxItem.Count - 1);

            int random_maxItem_tmp = list_maxItem[id];
            list_maxItem.Remove(list_maxItem[id]);


            addIJ(random_maxItem_tmp, list_point);
            addIJ(random_maxItem_tmp, list_point);

            if (list_maxItem.Count == 0)
            {
                InitMaxItem(list_maxItem);
            }
        }
    }

    public static void TestRandomMT()
    {

        mt = new int[(int)Config.row, (int)Config.col];

        //tao mang chua 21 cap item to deu nhau
        List<int> list_maxItem = new List<int>();

        InitMaxItem(list_maxItem);


        List<Vector2> list_point = new List<Vector2>();
        for (int i = 0; i < Config.row; i++)
        {
            for (int j = 0; j < Config.col; j++)
            {
                list_point.Add(new Vector2(i, j));
                // Every cell starts empty, since only a subset is filled below.
                mt[i, j] = -1;
            }
        }

        // countLevel[level] / 2 pairs: a count of 8 gives 4 pairs and 8 tiles. Before Start has
        // run, the count is 0 and the board stays empty. level must lie within 0 to 49.
        for (int j = (countLevel[level]) / 2, i = 0; i < j; i++)
        {
            int id = getRandomIndex(0, list_maxItem.Count - 1);

            //tinh ngau nhien cap item
            int random_maxItem_tmp = list_maxItem[id];
            list_maxItem.Remove(list_maxItem[id]);

            //tinh xem phan tu nam o vi tri nao trong ma tran
            addIJ(random_maxItem_tmp, list_point);
            addIJ(random_maxItem_tmp, list_point);

            //khoi tao lai list maxItem
            if (list_maxItem.Count == 0)
            {
                InitMaxItem(list_maxItem);
            }
        }
    }

    public static void InitMaxItem(List<int> maxItem)
    {
        for (int i = 0; i < maxImage; i++)
        {
            maxItem.Add(i);
        }
    }


    public static int getRandomIndex(int min, int max)
    {
        // The integer Random.Range excludes its upper bound, so adding 1 makes both ends
        // inclusive: (0, 3) yields 0 to 3.
        return Random.Range(min, max + 1);
    }

    public static void addIJ(int random_maxItem_tmp, List<Vector2> list_point)
    {
        int id = getRandomIndex(0, list_point.Count - 1);
        Vector2 random_point = list_point[id];

        mt[(int)random_point.x, (int)random_point.y] = random_maxItem_tmp;
        // Removing the chosen point stops any cell from being filled twice. The float coordinates
        // stored in the Vector2 are cast back to int indices above.
        list_point.Remove(list_point[id]);
    }

    public static void showMT()
    {
        Debug.Log("---------------------------");
        Debug.Log("------------MT-------------");
        // Prints fixed rows 0 to 5 and columns 0 to 13, so it needs mt to be at least 6 by 14.
        Debug.Log(mt[0, 0] + " " + mt[0, 1] + " " + mt[0, 2] + " " + mt[0, 3] + " " + mt[0, 4] + " " + mt[0, 5] + " " + mt[0, 6] + " " + mt[0, 7] + " " + mt[0, 8] + " " + mt[0, 9] + " " + mt[0, 10] + " " + mt[0, 11] + " " + mt[0, 12] + " " + mt[0, 13]);
        Debug.Log(mt[1, 0] + " " + mt[1, 1] + " " + mt[1, 2] + " " + mt[1, 3] + " " + mt[1, 4] + " " + mt[1, 5] + " " + mt[1, 6] + " " + mt[1, 7] + " " + mt[1, 8] + " " + mt[1, 9] + " " + mt[1, 10] + " " + mt[1, 11] + " " + mt[1, 12] + " " + mt[1, 13]);
        Debug.Log(mt[2, 0] + " " + mt[2, 1] + " " + mt[2, 2] + " " + mt[2, 3] + " " + mt[2, 4] + " " + mt[2, 5] + " " + mt[2, 6] + " " + mt[2, 7] + " " + mt[2, 8] + " " + mt[2, 9] + " " + mt[2, 10] + " " + mt[2, 11] + " " + mt[2, 12] + " " + mt[2, 13]);
        Debug.Log(mt[3, 0] + " " + mt[3, 1] + " " + mt[3, 2] + " " + mt[3, 3] + " " + mt[3, 4] + " " + mt[3, 5] + " " + mt[3, 6] + " " + mt[3, 7] + " " + mt[3, 8] + " " + mt[3, 9] + " " + mt[3, 10] + " " + mt[3, 11] + " " + mt[3, 12] + " " + mt[3, 13]);
        Debug.Log(mt[4, 0] + " " + mt[4, 1] + " " + mt[4, 2] + " " + mt[4, 3] + " " + mt[4, 4] + " " + mt[4, 5] + " " + mt[4, 6] + " " + mt[4, 7] + " " + mt[4, 8] + " " + mt[4, 9] + " " + mt[4, 10] + " " + mt[4, 11] + " " + mt[4, 12] + " " + mt[4, 13]);
        Debug.Log(mt[5, 0] + " " + mt[5, 1] + " " + mt[5, 2] + " " + mt[5, 3] + " " + mt[5, 4] + " " + mt[5, 5] + " " + mt[5, 6] + " " + mt[5, 7] + " " + mt[5, 8] + " " + mt[5, 9] + " " + mt[5, 10] + " " + mt[5, 11] + " " + mt[5, 12] + " " + mt[5, 13]);
        Debug.Log("---------------------------");

    }
}
