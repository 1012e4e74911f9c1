/*
 * Holds an integer pixel position with value equality, so two instances with the same X and Y
 * compare equal and hash alike. UNDEFINED is a shared instance with int.MaxValue in both
 * coordinates.
 */
namespace ValraTix.Core
{
    public class PixelXY
    {
        public static PixelXY UNDEFINED = new PixelXY(int.MaxValue, int.MaxValue);
        public PixelXY(int x,int y)
        {
            X = x;
            Y = y;
        }
        
        public int X { get; set; }
        public int Y { get; set; }
        public override string ToString()
        {
            return "{x:" + X + ",y:" + Y + "}";
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj == this)
                return true;
            // Only the exact PixelXY type compares equal; an instance of a subclass never does.
            if (typeof(PixelXY) == obj.GetType())
            {
                PixelXY _xy = obj as PixelXY;
                return _xy.X == this.X && _xy.Y == this.Y;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Example: X=1 and Y=2 give (13*7+1)*7+2 = 646.
            int ret = 13;
            ret = ret * 7 + this.X.GetHashCode();
            ret = ret * 7 + this.Y.GetHashCode();
            return ret;
        }

    }
}
