using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>
    /// The player's controller; run zones raise its walk speed.
    /// </summary>
    public class ModifiedFirstPersonController : MonoBehaviour
    {
        public float m_WalkSpeed;
    }
}
