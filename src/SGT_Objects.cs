/// <summary>
/// Enumerations for surface shapes, shadow occluders and square sizes, whose values equal their
/// names' numbers.
/// </summary>
public enum SGT_SurfaceConfiguration
{
    Sphere,
    Cube,
}

public enum SGT_ShadowOccluder
{
    Ring,
    Planet,
}

public enum SGT_SquareSize
{
    Square32 = 32,
    Square64 = 64,
    Square128 = 128,
    Square256 = 256,
    Square512 = 512,
}
