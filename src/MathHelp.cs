using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace pongxbox
{
    class MathHelp
    {
        //Returns the angle a 2D vector is facing towards.
        public static float vector2DAngle(Vector2 direction )
        {
            // A zero vector returns 0 instead of the NaN that 0/0 would give.
            if( direction == Vector2.Zero )
                return 0;
            else if( direction.X < 0 )
                return (float)Math.Atan( direction.Y / direction.X ) + (float)Math.PI;

            // With X == 0, Y / X is ±Infinity in float, so a vector pointing straight up or down
            // gives ±π/2.
            return (float)Math.Atan( direction.Y / direction.X );
        }

        //Returns the angle that a 2D vector is facing... this could be ignored since i realized microsoft has this function already.
        public static void vector2DAngle( ref Vector2 direction, out float angle )
        {
            if( direction == Vector2.Zero )
                angle = 0;
            else if( direction.X < 0 )
                angle = (float)Math.Atan( direction.Y / direction.X ) + (float)Math.PI;
            else
                angle = (float)Math.Atan( direction.Y / direction.X );
        }

        //checks in a circles collides with another circle.
        public static bool circleInCircle( Vector2 centerA, double radiusA, Vector2 centerB, double radiusB )
        {
            double c1 = centerB.X - centerA.X;
            double c2 = centerB.Y - centerA.Y;
            double distance = Math.Sqrt( c1 * c1 + c2 * c2 );

            // Touching circles count as colliding: centers 5 apart with radii 2 and 3 return true.
            if( distance > radiusA + radiusB )
                return false;

            return true;
        }


        //returns whether a point lays within a polygon based on its vertex locations
        public static bool pointInPolygon( Vector2[] poly_verts, Vector2 test )
        {
            bool c = false;
            int verts_length = poly_verts.Length;
            // Fewer than 3 vertices always returns false.
            if( verts_length > 2 )
            {
                // j trails i and starts at the last vertex, so the edge from the last vertex to
                // the first closes the polygon.
                for( int i = 0, j = verts_length - 1; i < verts_length; j = i++ )
                {
                    // Even-odd test: each edge crossed by the ray toggles c. The Y check
                    // short-circuits first, so the division only runs when the edge's end Y values
                    // differ.
                    if( ((poly_verts[i].Y > test.Y) != (poly_verts[j].Y > test.Y)) && (test.X < (poly_verts[j].X - poly_verts[i].X) * (test.Y - poly_verts[i].Y) / (poly_verts[j].Y - poly_verts[i].Y) + poly_verts[i].X) )
                        c = !c;
                }
            }
            return c;
        }

        #region bit Functions...not really necessary...not up to date..

        //Bit methods seem unecessary since c# can optimize all these to bit operations


        //used to quickly multiply a number by a power of 2
        public static int shiftBitOut( int amount, int value_to_shift )
        {
            // C# uses only the low 5 bits of the shift count, so an amount of 33 shifts by 1. Bits
            // pushed out are lost without an overflow error.
            value_to_shift <<= amount;
            return value_to_shift;
        }

        //Used to quickly divied a number by a power of 2
        public static int shiftBitIn( int amount, int value_to_shift )
        {
            // For negative values this rounds down: -7 >> 1 is -4, whereas -7 / 2 is -3.
            value_to_shift >>= amount;
            return value_to_shift;
        }

        #endregion
    }
}
