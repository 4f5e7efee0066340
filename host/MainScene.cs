// The main game scene: placeholder until written.
public static class MainScene
{
    public static void Build() { }
}
