/*
 * Settings of the application that are not part of a style.
 */
public static class Config
{
    public static class Camera
    {
        /// <summary>
        /// Height and distance back from a saved viewpoint at which the camera stands.
        /// </summary>
        public static float POVDist = 100f;
    }
}
