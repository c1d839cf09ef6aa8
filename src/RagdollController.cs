using UnityEngine;

/// <summary>
/// Sits on a character's model beside its Animation and RagdollSmothToAnimation. Open: the bones'
/// rigidbodies go free, the character's own is held and the animation stops, so the body falls.
/// Close: the character stands up where its body lies, the bones are held again, its own body is
/// let go, the bones' pose is stored and the clip blends in from it; the smoother reports when the
/// blend is over.
/// </summary>
public class RagdollController : MonoBehaviour
{
    // the root bone (hips): its rigidbody takes the pushes
    public Transform rootTf;
    // the character the model belongs to
    public Transform characterTf;

    RagdollSmothToAnimation smoth;
    Rigidbody[] bodies;
    bool isRagdoll;
    bool isBlending;

    public bool IsRagdoll
    {
        get { return isRagdoll; }
    }

    /// True from a close until the smoother says the blend back to the clip is over.
    public bool IsBlending
    {
        get { return isBlending; }
    }

    void Awake()
    {
        smoth = GetComponent<RagdollSmothToAnimation>();
        smoth.delegate_SmoothRagdollOver = OnSmoothRagdollOver;
        bodies = rootTf.GetComponentsInChildren<Rigidbody>();
        SetBonesFree(false);
    }

    void SetBonesFree(bool free)
    {
        for (int i = 0; i < bodies.Length; i++)
        {
            bodies[i].isKinematic = !free;
            if (!free)
            {
                bodies[i].velocity = Vector3.zero;
            }
        }
    }

    // the character's own body, where it has one, is held while its bones are free
    void HoldCharacter(bool hold)
    {
        Rigidbody body = characterTf.rigidbody;
        if (body != null)
        {
            body.isKinematic = hold;
            body.velocity = Vector3.zero;
        }
    }

    public void OpenRagdoll()
    {
        isRagdoll = true;
        isBlending = false;
        animation.Stop();
        SetBonesFree(true);
        HoldCharacter(true);
    }

    /// Holds the bones where they lie and blends to the clip over the given seconds.
    public void CloseRagdoll(string aniName, float overSeconds)
    {
        isRagdoll = false;
        isBlending = true;
        Vector3 bodyPot = rootTf.position;
        Vector3 pot = characterTf.position;
        pot.x = bodyPot.x;
        pot.z = bodyPot.z;
        characterTf.position = pot;
        rootTf.position = bodyPot;
        SetBonesFree(false);
        HoldCharacter(false);
        smoth.UpdateBoneImmeditaly(rootTf);
        smoth.CrossFadeAnim(aniName, overSeconds);
        if (smoth.IsSmoothFromRagollOver)
        {
            // the clip was already playing: a plain crossfade, no blend to wait for
            isBlending = false;
        }
    }

    void OnSmoothRagdollOver()
    {
        isBlending = false;
    }

    public void AddFroceOnRagdoll(Vector3 force, ForceMode mode)
    {
        rootTf.rigidbody.AddForce(force, mode);
    }
}
