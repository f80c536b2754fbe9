// Stand-in for Unity's Matrix4x4, as GUI.matrix uses it: a translation, rotation and scale.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        Vector3 translation, scale;
        Quaternion rotation;

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, rotation = q, scale = s };

        // Maps a screen point back into the space that the matrix draws from.
        internal Vector3 InverseMultiplyPoint(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(rotation) * (point - translation);
            return new Vector3(p.x / scale.x, p.y / scale.y, p.z / scale.z);
        }
    }
}
