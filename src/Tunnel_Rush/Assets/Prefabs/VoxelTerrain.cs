/*
 * Generates a stepped strip of voxel terrain when the object loads, without instantiating blocks
 * itself. StartBuildBlocks splits the total length into segments and calls CreateLevelFloor for
 * each one. CreateLevelFloor walks the rows and, through the create methods, records each block or
 * decoration as a position plus an integer ID in two parallel lists. After each segment, those
 * lists are copied into a newly instantiated detector object. That segment's z range is registered
 * on the Player's Active_chuck, and the lists are cleared for the next segment.
 */
using System.Collections.Generic;
using UnityEngine;

public class VoxelTerrain : MonoBehaviour
{
    private int lastHigh;// neue variable zum Abfragen der letzten Höhe
    //block von Chapter Detektor wird zum speichern von terrain Daten verwendet
    public Vector3 Collider_position; // eingabe Position des Colliders
    public Vector3 collider_size;//Größe des Blockes
    public int Obj_count; //Zählt die Objecte 
    // ENDE ------------------ von block Chapter Detector
    public GameObject Start_origin_block; //Startpunkt der Generation
    public GameObject Block_chapter_detector;
    public int Current_level; // Anzahl durch wie oft es wiederholt wird
    public int Breite_x; //Anzhal der zu bauenden Blöcke auf der Breite
    public int Länge_z; //Anzahl der neuen Block per Höhe
    public int Tiefe_y;//Anzahl der Blöcke nach unten
    private Vector3 Current_posi;//Aktuelle Positon (setzt sich selber zurück)
    private int RandomBiom;
    private int RandomHigh;
    private int RandomLevelLenght;
    public int BuildedBlocks; //Anzahl bereits gebauter Blöcke
    public int CurrentBuildedBlocks; //Anzahl der momentan gebauten Blöcke (Level)
    /// <summary>
    /// Sum of segment lengths in units (rows times 2); it grows only from the second
    /// CreateLevelFloor call on, because first_run is still false during the first call.
    /// </summary>
    private float added_blocks;
    /// <summary>
    /// Running sum of every vertical step passed to CreateLevelFloor. With steps of -2, 0 or 2 it
    /// stays an even whole number.
    /// </summary>
    private float high;
    private bool already_got_value_lenght;
    private bool first_run;
    private bool step_up;
    private bool First_place_breite;
    public GameObject Chapter_detector; // Wird instanziert zum speichern von Terrain Daten
    private bool First_shoot_level;// Chuck muss nicht gebuildet werden
    private bool Ignore_FirstShoot;
    /// <summary>
    /// Total z length in units of all finished segments; it becomes the start of the next segment's
    /// registered range.
    /// </summary>
    private int AllChucks_Cout;
    public GameObject Player;
    public GameObject Player_to_Path;
    /// <summary>
    /// Gets two identical entries per row: the row's z here and, at the same index in Terrain_high,
    /// its ground height. These lists are never cleared, so they cover the whole run.
    /// </summary>
    public List<float> Terrain_lenght = new List<float>(); // Für Die Array Größe
    public List<float> Terrain_high = new List<float>();
    /// <summary>
    /// Obj_Posi and Obj_ID are index-aligned: each record adds one entry to both. They are copied
    /// to the current segment's detector and cleared after every segment.
    /// </summary>
    private List<Vector3> Obj_Posi = new List<Vector3>(); //Position object
    private List<GameObject> Objs_Chucks = new List<GameObject>(); //anzahl object
    private List<int> Obj_ID = new List<int>();

    public int BlockCout;
    /// <summary>
    /// Detectors are spaced by this offset along x; it grows by the full Länge_z after each
    /// segment.
    /// </summary>
    public int already_built;

    /// <summary>
    /// Builds everything at load time. Current_posi must be set from the origin before building
    /// starts. The detector prefab needs a rebuildChuck component and Player needs Active_chuck,
    /// otherwise GetComponent returns null and the build fails.
    /// </summary>
    public void Awake()
    {
        Current_posi = Start_origin_block.transform.position;
        // Integer Random.Range excludes the upper bound, so the biome is 1 to 4.
        RandomBiom = Random.Range(1, 5);//1=forest,2=desert,3=dark forest,4=snow

        StartBuildBlocks();
    }
    /// <summary>
    /// Each create method only records a placement: it appends the position and a fixed ID and
    /// counts it. Obj_count is never reset, so it counts records across all segments.
    /// </summary>
    public void ForestLight_createGrassBlock(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(2);
        this.Obj_count += 1;
    }
    public void ForestLight_createDirtBlock(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(3);
        this.Obj_count += 1;
    }
    public void ForestLight_createStoneBlock(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(4);
        this.Obj_count += 1;
    }
    public void Desert_createSandBlock(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(9);
        this.Obj_count += 1;
    }
    public void Desert_createSandInnen(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(10);
        this.Obj_count += 1;
    }
    public void Desert_create_Heuballen(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(11);
        this.Obj_count += 1;
    }
    public void Desert_create_Kaktus(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(12);
        this.Obj_count += 1;
    }
    public void DarkForest_create_Bush(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(13);
        this.Obj_count += 1;
    }
    public void DarkForest_create_Fackel(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(14);
        this.Obj_count += 1;
    }
    public void DarkForest_create_Tree(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(15);
        this.Obj_count += 1;
    }
    public void DarkForest_create_GrassBlock(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(16);
        this.Obj_count += 1;
    }
    public void Snow_create_snowMan(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(17);
        this.Obj_count += 1;
    }
    public void Snow_create_Snow_block(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(18);
        this.Obj_count += 1;
    }
    public void snow_create_Snow_tree(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(19);
        this.Obj_count += 1;
    }
    public void HALF_create_lightforest_block_right(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(20);
        this.Obj_count += 1;
    }
    public void HALF_create_lightforest_block_left(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(21);
        this.Obj_count += 1;
    }
    public void HALF_create_darfforest_block_right(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(22);
        this.Obj_count += 1;
    }
    public void HALF_create_darfforest_block_left(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(23);
        this.Obj_count += 1;
    }
    public void HALF_create_snow_block_right(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(24);
        this.Obj_count += 1;
    }
    public void HALF_create_snow_block_left(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(25);
        this.Obj_count += 1;
    }
    public void HALF_create_desert_block_right(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(26);
        this.Obj_count += 1;
    }
    public void HALF_create_desert_block_left(Vector3 SpawnPoint)
    {
        this.Obj_Posi.Add(SpawnPoint);
        this.Obj_ID.Add(27);
        this.Obj_count += 1;
    }
    /// <summary>
    /// Records one segment of LevelLenght rows, each 2 units long in z, on a floor shifted by
    /// NewHigh from the previous segment. Each row gets a surface block per width column and a
    /// depth column under x = 2 only. Current_posi.z moves on by 2 per row, and its y takes the new
    /// height at the end, so the next segment continues from here.
    /// </summary>
    public void CreateLevelFloor(int NewHigh, int LevelLenght) // Neue Funktion zum bauen der Ebene
    {
        First_place_breite = false;
        float floor_length = LevelLenght * 2;
        if (first_run == true)
        {
            added_blocks += floor_length;
        }
        first_run = true;
        high += NewHigh;
        step_up = false;
        // Compares the previous whole-number height with the new cumulative height before lastHigh
        // is overwritten.
        if (lastHigh < high)
        {
            step_up = true;
        }
        lastHigh = (int)high;

        // Example: LevelLenght 10 advances Current_posi.z by 20 and adds 20 to BuildedBlocks and
        // CurrentBuildedBlocks, which StartBuildBlocks uses as the segment's z span.
        for (int z = 0; z < LevelLenght; z++)// Varablie für Länge .z==länge
        {
            //Chapter Detector
            BuildedBlocks += 2;
            CurrentBuildedBlocks += 2;
            Current_posi += new Vector3(0, 0, 2);
            Terrain_lenght.Add(Current_posi.z);
            // Ground height is the cumulative step plus the origin's y. For steps 2 then -2, the
            // rows read origin+2 and then origin+0.
            Terrain_high.Add(high + Start_origin_block.transform.position.y);
            Terrain_lenght.Add(Current_posi.z);
            Terrain_high.Add(high + Start_origin_block.transform.position.y);

            // Chosen once per row, so every depth block in the row uses the same dirt-to-stone
            // boundary.
            int RandomMitte = Random.Range(1, 4);//Random ZAhl für größe des Blockes in der mitte 1=1x1x2 2=2x2x2 3=3x3x2
             
            if (high < lastHigh)
            {
                step_up = true;
            }
            // Columns sit at -x, two units apart. Breite_x 10 gives x = 2, 4, 6, 8; Breite_x 2 or
            // less gives no columns and records nothing for the row.
            for (int x = 2; x < Breite_x; x = x + 2) // für Breite x
            {
                // Decorations are rolled only for columns with x of 8 or more, keeping the inner
                // columns clear.
                if (x > 6)
                {

                    if (RandomBiom == 1)//forestlight
                    {
                        // The roll is 1 to 49. In this biome, 10 of the 49 values record one of
                        // five decoration IDs, so about one column in five gets one.
                        int Random_Object = Random.Range(1, 50);
                        if (Random_Object == 1)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi); //bush
                            Obj_ID.Add(1);
                            Obj_count++;
                        }
                        if (Random_Object == 25)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi); //bush
                            Obj_ID.Add(1);
                            Obj_count++;
                        }
                        if (Random_Object == 2 || Random_Object == 5)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi); //rock
                            Obj_ID.Add(5);
                            Obj_count++;
                        }
                        if (Random_Object == 3 || Random_Object == 12)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi);//growRock
                            Obj_ID.Add(6);
                            Obj_count++;
                        }
                        if (Random_Object == 33 || Random_Object == 45)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi);//rock1
                            Obj_ID.Add(7);
                            Obj_count++;
                        }
                        if (Random_Object == 34 || Random_Object == 47)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi);//rock2
                            Obj_ID.Add(8);
                            Obj_count++;
                        }

                    }
                    if (RandomBiom == 2)//desert
                    {
                        int Random_Object = Random.Range(1, 50);
                        if (Random_Object == 12 || Random_Object==49)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi); //Kaktus
                            Obj_ID.Add(12);
                            Obj_count++;
                        }
                        if (Random_Object == 11 || Random_Object == 26 || Random_Object == 35)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi); //Heu
                            Obj_ID.Add(11);
                            Obj_count++;
                        }
                    }
                    if (RandomBiom == 3)//Dark forest
                    {
                        int Random_Object = Random.Range(1, 50);
                        if (Random_Object == 12 || Random_Object == 22)
                        {
                            // Bushes in this biome are placed 6 units further along negative x
                            // than the other decorations in the same row.
                            Obj_Posi.Add(new Vector3(-x-6, NewHigh, 0) + Current_posi); //Bush
                            Obj_ID.Add(13);
                            Obj_count++;
                        }
                        if (Random_Object == 15 || Random_Object == 26)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi); //Tree
                            Obj_ID.Add(15);
                            Obj_count++;
                        }
                        if (Random_Object == 3 || Random_Object == 29)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi); //Fackel
                            Obj_ID.Add(14);
                            Obj_count++;
                        }
                    }
                    if (RandomBiom == 4)//snow
                    {
                        int Random_Object = Random.Range(1, 50);
                        if (Random_Object == 3 || Random_Object == 29)
                        {
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi); //Tree
                            Obj_ID.Add(19);
                            Obj_count++;
                        }
                        if (Random_Object == 7 || Random_Object == 22){
                            Obj_Posi.Add(new Vector3(-x, NewHigh, 0) + Current_posi); //snowman
                            Obj_ID.Add(17);
                            Obj_count++;
                        }
                    }
                }
                // Every column gets one surface block at the row's height, whatever decoration was
                // recorded above it.
                if (RandomBiom == 1)//forest light
                {
                    ForestLight_createGrassBlock(new Vector3(-x, NewHigh, 0) + Current_posi);
                }
                if (RandomBiom == 2)//desert
                {
                    Desert_createSandBlock(new Vector3(-x, NewHigh, 0) + Current_posi);

                }
                if (RandomBiom == 3)//Dark forest
                {
                    DarkForest_create_GrassBlock(new Vector3(-x, NewHigh, 0) + Current_posi);

                }
                if (RandomBiom == 4)//snow
                {
                    Snow_create_Snow_block(new Vector3(-x, NewHigh, 0) + Current_posi);

                }
                // Base position of this column, offset downward by y for each depth block.
                Vector3 current_posi_kopierung_für_Funktion = new Vector3(-x, NewHigh, 0) + Current_posi; // Kopie der Position die verwendet wird....
                // Depth runs y = 2, 4, … below Tiefe_y. Tiefe_y 8 gives y = 2, 4, 6.
                for (int y = 2; y < Tiefe_y; y = y + 2) // für Tiefe y
                {
                    // x starts at 2 and steps by 2, so only the x = 2 column gets depth blocks.
                    if (x < 3)
                    {//erbauung des Blocockes in der mitte
                        if (RandomMitte == 1) // 1=1x1x2
                        {
                            // With steps of 2, this case gives y = 2 and 4 as biome fill and 6
                            // onward as stone. The next two cases move the boundary to 8 and 10.
                            if (y > 5 || y == 5)
                            {
                                // Deep blocks always record the stone ID 4, whatever the biome.
                                ForestLight_createStoneBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));
                            }
                            if (y < 5)
                            {
                                if(RandomBiom == 1)
                                {
                                    ForestLight_createDirtBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));

                                }
                                if (RandomBiom == 2)
                                {
                                    Desert_createSandInnen(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));

                                }
                                if (RandomBiom == 3)
                                {
                                    ForestLight_createDirtBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));

                                }
                                if (RandomBiom == 4)
                                {
                                    ForestLight_createDirtBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));
                                }

                            }
                        }
                        if (RandomMitte == 2) // 1x1x2
                        {
                            if (y > 8 || y == 8)
                            {
                                ForestLight_createStoneBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));
                            }
                            if (y < 8)
                            {
                                if (RandomBiom == 1)
                                {
                                    ForestLight_createDirtBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));

                                }
                                if (RandomBiom == 2)
                                {
                                    Desert_createSandInnen(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));

                                }
                                if (RandomBiom == 3)
                                {
                                    ForestLight_createDirtBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));

                                }
                                if (RandomBiom == 4)
                                {
                                    ForestLight_createDirtBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));
                                }

                            }
                        }
                        if (RandomMitte == 3) // 2x2x2
                        {
                            if (y > 10 || y == 10)
                            {
                                ForestLight_createStoneBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));
                            }
                            if (y < 10)
                            {
                                if (RandomBiom == 1)
                                {
                                    ForestLight_createDirtBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));

                                }
                                if (RandomBiom == 2)
                                {
                                    Desert_createSandInnen(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));

                                }
                                if (RandomBiom == 3)
                                {
                                    ForestLight_createDirtBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));

                                }
                                if (RandomBiom == 4)
                                {
                                    ForestLight_createDirtBlock(current_posi_kopierung_für_Funktion + new Vector3(0, -y, 0));
                                }

                            }
                        }
                    }
                }
            }
        }

        already_got_value_lenght = false;
        // Raises or lowers the cursor to this segment's floor, so the next segment's NewHigh is
        // applied on top of it.
        Current_posi += new Vector3(0, NewHigh, 0);
    }

    /// <summary>
    /// Splits the total length into segments. The first segment has 10 rows, and later ones have 6,
    /// 8, 10 or 12. Each segment is recorded, handed to its own detector, registered with the
    /// Player, and then its per-segment state is reset.
    /// </summary>
    public void StartBuildBlocks()
    {
        // Overwrites Länge_z with the total row count. Example: 20 × level 3 = 60 rows. A second
        // call would multiply it again.
        Länge_z =Länge_z * Current_level;
        RandomLevelLenght = 10;
        // Gives -1, 0 or 1; doubled below, it becomes a step of -2, 0 or 2 units.
        RandomHigh = Random.Range(-1, 2);
        int Zähler_außen = 0;
        while (Zähler_außen < Länge_z)
        {
            // The last segment is cut to whatever is left. Example: 60 rows with 56 already built
            // leaves 4, so a roll of 8 becomes 4.
            if (Länge_z - Zähler_außen < RandomLevelLenght)
            {
                RandomLevelLenght = Länge_z - Zähler_außen;
            }
            CreateLevelFloor(RandomHigh*2, RandomLevelLenght);//Größe der RandomLevelLenght fest legen

            // Counts rows, not units; the per-row counters in CreateLevelFloor count 2 per row.
            BlockCout += RandomLevelLenght;

            if (First_shoot_level == false)
            {
                First_shoot_level = true;
                Ignore_FirstShoot = true; //Der Chuck wird bereits gestellt im Spieler gestellt

                    // Breite_x / 2 is integer division, so an odd width is rounded down.
                    GameObject Block = Instantiate(Chapter_detector, transform.position + new Vector3(already_built, 0, Breite_x / 2) + new Vector3(1, 0, 0), transform.rotation);

                    // ToArray gives the detector its own array, so clearing the lists below does
                    // not empty what it received.
                    Block.GetComponent<rebuildChuck>().ID_obj = this.Obj_ID.ToArray();
                    Block.GetComponent<rebuildChuck>().Posi_obj = this.Obj_Posi.ToArray();
                    Block.GetComponent<rebuildChuck>().Spawned_Object = this.Objs_Chucks.ToArray();

                    // The first segment's range starts at the object's z. Example: 10 rows span z
                    // to z+20.
                    Player.GetComponent<Active_chuck>().ChuckBegin.Add(transform.position.z + 0);
                    Player.GetComponent<Active_chuck>().ChuckEnd.Add(transform.position.z + CurrentBuildedBlocks);
                    Player.GetComponent<Active_chuck>().BuildedChucks.Add(Block);
            }
            else
            {
                    GameObject block = Instantiate(Chapter_detector, transform.position + new Vector3(already_built, 0, Breite_x / 2) + new Vector3(1, 0, 0), transform.rotation);

                block.GetComponent<rebuildChuck>().ID_obj = this.Obj_ID.ToArray();
                    block.GetComponent<rebuildChuck>().Posi_obj = this.Obj_Posi.ToArray();
                    block.GetComponent<rebuildChuck>().Spawned_Object = this.Objs_Chucks.ToArray();

                // Later segments start where the previous ones ended. After a 10-row first
                // segment, AllChucks_Cout is 20, so an 8-row segment registers z+20 to z+36.
                Player.GetComponent<Active_chuck>().ChuckBegin.Add(transform.position.z + AllChucks_Cout);
                Player.GetComponent<Active_chuck>().ChuckEnd.Add(transform.position.z + AllChucks_Cout + CurrentBuildedBlocks);
                Player.GetComponent<Active_chuck>().BuildedChucks.Add(block);
            }
            // This must run after the ranges above are registered, because they read the counters
            // that are reset here.
            AllChucks_Cout += BuildedBlocks;
            BuildedBlocks = 0;
            CurrentBuildedBlocks = 0;

            // Clearing here ensures each detector gets only the records of its own segment.
            this.Obj_ID.Clear();
            this.Obj_Posi.Clear();
            this.Objs_Chucks.Clear();

            Zähler_außen += RandomLevelLenght;
            RandomHigh = Random.Range(-1, 2);//erstellung der Höhe in der mitte
            // Rolls 3 to 6, doubled to 6 to 12 rows for the next segment.
            RandomLevelLenght = Random.Range(3,7)*2;
            // Adds the total length rather than the segment length, so detectors are spaced
            // Länge_z apart along x.
            already_built = already_built + Länge_z;
        }
    }
}
