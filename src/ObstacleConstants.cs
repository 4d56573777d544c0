/*
 * Holds only string constants that pair obstacle names used in code with pooled object names.
 * Several constants share the same value.
 */
using UnityEngine;

public class ObstacleConstants : MonoBehaviour
{
    //Obstacle Pooled Names
    public const string Putana = "OBS_Ballu";
    public const string Elephant = "OBS_Kallu";
    public const string ClosedRamp = "OBS_Close_Truck";
    public const string OpenRamp = "OBS_Open_Truck";
    public const string Pipe = "OBS_Skid_Barrel";
    public const string Dumpster = "OBS_Cone";
    public const string Bull = "OBS_Moving_Car";
    public const string Minivan = "OBS_Cone_Flat";
    public const string ManholeLeft = "OBS_Barricade_01";
    public const string ManholeRight = "OBS_Barricade_02";
    /// <summary>
    /// Barbedwire has the same value as ManholeRight, so a string comparison can't tell them apart.
    /// </summary>
    public const string Barbedwire = "OBS_Barricade_02";
    public const string BullockCart = "OBS_Static_Car";
    public const string Lava = "19_Lava";
    public const string Water = "20_water";

    //New series of Barricades
    public const string Barricade_A = "OBS_Concrete_Pipe"; //Big Barricade - JumpandSlide
    /// <summary>
    /// Barricade_A, Barricade_B and Barricade_C all hold one string; only their comments differ.
    /// </summary>
    public const string Barricade_B = "OBS_Concrete_Pipe"; // Small Barricade - Slide
    public const string Barricade_C = "OBS_Concrete_Pipe"; // Bollard - Jump
    //New reworked version of Barricade
    public const string WoodBlock_Jump_Slide = "OBS_Big_Barricade";
    public const string WoodBlock_Slide = "OBS_Small_Barricade";
    public const string WoodBlock_Jump = "OBS_Bollard";

}
