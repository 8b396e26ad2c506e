namespace COMMON
{
    /// <summary>
    /// A map cell: Row counts down the map from its top edge (+z), Col across it from its left
    /// edge (-x). Also used for a map's size in rows and columns.
    /// </summary>
    public struct GRIDPOS
    {
        public int Row;
        public int Col;

        public GRIDPOS(int row, int col)
        {
            Row = row;
            Col = col;
        }

        /// <summary>The facing that leads from this cell to a neighbouring one (Invalid for the same cell).</summary>
        public FaceDirection GetDir(GRIDPOS next)
        {
            if (next.Row < Row)
            {
                return FaceDirection.Up;
            }
            if (next.Row > Row)
            {
                return FaceDirection.Down;
            }
            if (next.Col < Col)
            {
                return FaceDirection.Left;
            }
            if (next.Col > Col)
            {
                return FaceDirection.Right;
            }
            return FaceDirection.Invalid;
        }

        public static bool operator ==(GRIDPOS a, GRIDPOS b)
        {
            return a.Row == b.Row && a.Col == b.Col;
        }

        public static bool operator !=(GRIDPOS a, GRIDPOS b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is GRIDPOS && this == (GRIDPOS)obj;
        }

        public override int GetHashCode()
        {
            return Row * 397 ^ Col;
        }
    }
}
