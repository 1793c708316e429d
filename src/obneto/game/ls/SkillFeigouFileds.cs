/*
 * Lays a hook-and-chain effect between two points. The root sits at pos1 and turns about Y to face
 * pos2. The hook moves out along local Z by the distance, the chain stretches along local Y by the
 * same amount, and the texture tiles in proportion so the links keep their size.
 */
namespace obneto.game.ls
{
    using UnityEngine;

    public class SkillFeigouFileds : MonoBehaviour
    {
        public Transform gou;
        public Transform suolian;
        public ParticleSystemRenderer suolianRender;
        Material _suolianMat;
        public Material suolianMat
        {
            // Reading renderer.material gives this renderer its own material instance, so it is
            // fetched once and cached instead of on every SetPos call.
            get { if (_suolianMat == null) { _suolianMat = suolianRender.material; } return _suolianMat; }
        }

        public void SetPos(Vector3 pos1, Vector3 pos2)
        {
            transform.position = pos1;
            // Atan2 measures from +X toward +Z, while Unity yaw turns from +Z toward +X, hence the
            // negation and the +90. For example, pos2 straight along +Z gives atan2(1,0)=90°, so
            // -90+90=0 and the effect faces +Z.
            transform.eulerAngles = new Vector3(0, -Mathf.Atan2(pos2.z - pos1.z, pos2.x - pos1.x) * Mathf.Rad2Deg + 90);
            var gouPos = gou.localPosition;
            var suolianScale = suolian.localScale;
            var dist = Vector3.Distance(pos1, pos2);
            gou.localPosition = new Vector3(gouPos.x, gouPos.y, dist);
            suolian.localScale = new Vector3(suolianScale.x, dist, suolianScale.z);
            suolianMat.mainTextureScale = new Vector2(1, dist * 3);
        }
    }
}
