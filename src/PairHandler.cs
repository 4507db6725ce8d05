/// <summary>
/// Generic delegate that takes two arguments of independent types and returns nothing.
/// </summary>
public delegate void PairHandler<TFirst, TSecond>(TFirst first, TSecond second);
