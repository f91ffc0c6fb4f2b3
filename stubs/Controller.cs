// Stand-in for the first-person controller package the level uses: FPSRigidBodyWalker and AI, with
// the fields the scripts set. They hold state only; no walking or path-finding happens here.
using UnityEngine;

public class FPSRigidBodyWalker : MonoBehaviour
{
    public bool prone;

    public bool allowCrouch = true;
}

public class AI : MonoBehaviour
{
    public float walkSpeed;
}
