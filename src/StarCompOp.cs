/// <summary>
/// Comparison of a star condition (ResPassStar bOp), numbered as conf.StarCondOp.
/// </summary>
public enum StarCompOp
{
    STAR_OP_EQUAL = conf.StarCondOp.STAR_CONDOP_EQUAL,
    STAR_OP_BIGTHAN = conf.StarCondOp.STAR_CONDOP_MORE,
    STAR_OP_SAMLLERTHAN = conf.StarCondOp.STAR_CONDOP_LESS,
}
