/// <summary>
/// Delegate type for a callback given one string, skuId, and returning nothing.
/// </summary>
public delegate void OnPurcasePackageSuccess( string skuId );
