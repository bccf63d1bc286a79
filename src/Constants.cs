/*
 * Defines the game's shared value types: a struct of min/max ranges and start/end values for
 * particle bursts, and enums for menus, match phases, sides, player, lobby and input states,
 * difficulty, and cheat-code choices.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace pongxbox
{
    /// <summary>
    /// Fields come in pairs: min/max bounds for count, duration, speed and angle, plus start/end
    /// values for color and scale.
    /// </summary>
    public struct particleData
    {
        public int min_particles, max_particles;
        public float min_duration, max_duration;
        public float min_speed, max_speed;
        public float min_angle, max_angle;
        public Color start_color, end_color;
        public float start_scale, end_scale;
    }
    
    /*****************************************************************************************
    *                                THE "CONST" VALUES                                      *
    *****************************************************************************************/

    public enum MENU { NONE, SPLASH, MAIN = 3, LOCAL_SETTING = 2, LOCAL = 4, EXIT, CREDIT, IN_GAME, CHEAT_CODE = 9 };
    public enum PHASE { START, GAME, END, PAUSE };
    public enum SIDE { ORANGE, BLUE };
    public enum DRAW_OPTIONS { NONE, DIM, FLIP };
    public enum PLAYER_STATE { JOIN, SELECT_LOCATION, SELECT_PADDLE, READY, CPU };
    public enum LIVE_STATE { MENU, HOST_LEVEL, HOST_VARIABLES, LOBBY, RETURN, FILTER, IN_GAME };
    public enum CPU_STATE { pos, paddle, ready };

    /// <summary>
    /// Values start at 575 for EXTRA_SLOW and rise by 25 per step to 675.
    /// </summary>
    public enum SPEED {EXTRA_SLOW=575, SLOW=600, NORMAL=625, FAST=650, EXTRA_FAST=675};

    /// <summary>
    /// Numbers fall as names grow stronger, from 10 for VERY_WEAK to 1 for VERY_STRONG.
    /// </summary>
    public enum SPIN { VERY_WEAK=10, WEAK=8, AVERAGE=6, ABOVE_AVERAGE=4, STRONG=2, VERY_STRONG=1};


    public enum BUTTON_STATE { OPEN, RELEASED, PRESSED, HELD };
    /// <summary>
    /// OPEN is 0, then eight directions run clockwise starting from UP.
    /// </summary>
    public enum STICK_STATE { OPEN, UP, UP_RIGHT, RIGHT, DOWN_RIGHT, DOWN, DOWN_LEFT, LEFT, UP_LEFT};
    
    public enum DIFFICULTY { EASY, MEDIUM, HARD};
    public enum LS_OPTION { BALL_COUNT, SCORE_LIMIT, TIME_LIMIT, DIFFICULTY, OK };

    public enum CHEAT_CODE_BALL_COLORS {NONE,AGGIE,SFA,BLOOD,XMAS,HALLOWEEN,JULY4Th,SAINT_PATTY,INVIS0_BALL,CRAZY_COLOR};
    public enum CHEAT_CODE_SOUND { NONE, BOUNCE, WEIRD, BLOOD };
    public enum CHEAT_CODE_OTHER { NONE , BALL_FEST , DOUBLE_TIME, MATRIX, SUPER_AI, GOD_LIKE };
}
