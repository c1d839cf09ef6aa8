/*
 * Blends a character's bones from a stored pose into its animation after each frame's animation
 * update, so a clip started from a ragdoll pose eases in instead of snapping. CrossFadeAnim starts
 * the blend. Each LateUpdate then slerps every descendant bone from its stored local rotation and
 * position toward the animated one, and stores the result as the next frame's starting pose. The
 * stored pose is kept in two dictionaries keyed by bone name, so every descendant needs an entry
 * before a blend runs, and bones with the same name share one entry.
 */
using UnityEngine;
using System.Collections.Generic;

// Assign this script to the root object of the ragdolled character.
public class RagdollSmothToAnimation : MonoBehaviour
{
    private Dictionary<string, Quaternion> rotations;
    private Dictionary<string, Vector3> positions;
    private float smoothFromRagdollOverSeconds;
    private float smoothAmount;
    private float smoothCounter;
    private bool smoothFromRagdoll;
    public delegate void SmoothRagdollOver();
    public SmoothRagdollOver delegate_SmoothRagdollOver;

    public bool IsSmoothFromRagollOver
    {
        // True whenever no blend is running, including before any blend has started.
        get { return smoothFromRagdoll == false; }
    }

    void Start()
    {
        rotations = new Dictionary<string, Quaternion>();
        positions = new Dictionary<string, Vector3>();
    }

    void Update()
    {
    }

    void LateUpdate()
    {
        UpdateRagdoll();
    }

    private void UpdateRagdoll()
    {
        // For overSeconds 0.5 at 0.1 s frames, the first two frames blend with weight 0, then 0.2,
        // 0.4 and so on. The weight is computed before the counter grows, so it lags one frame
        // behind.
        if (smoothFromRagdoll)
        {
            // Once the weight reaches 1 the flag clears and the callback fires once, but this
            // frame still blends with weight 1, which lands exactly on the animated pose.
            if (smoothAmount >= 1)
            {
                smoothFromRagdoll = false;
                
                if(delegate_SmoothRagdollOver != null)
                {
                    delegate_SmoothRagdollOver();
                }
            }
            SmoothBoneRotations(this.transform);
            SmoothBonePostions(this.transform);
            smoothAmount = smoothCounter / smoothFromRagdollOverSeconds;
            smoothCounter += Time.deltaTime;
            UpdateBoneRotationsDictionary(this.transform);
            UpdateBonePositionsDictionary(this.transform);
        }
    }
    private void PlayAnimFromRagdoll(float overSeconds)
    {
        smoothFromRagdoll = true;
        smoothCounter = 0;
        smoothAmount = 0;
        smoothFromRagdollOverSeconds = overSeconds;
    }


    /// <summary>
    /// If a clip is already playing, a different clip cross-fades through the animation component,
    /// the same clip is left alone, and no pose blend starts.
    /// </summary>
    public void CrossFadeAnim(string name, float overSeconds)
    {
        if (!animation.isPlaying)
        {
            PlayAnimFromRagdoll(overSeconds);
            animation.Play(name);
        }
        else
        {
            if (!animation.IsPlaying(name))
            {
                animation.CrossFade(name, overSeconds);
            }
        }
    }

    private void UpdateBoneRotationsDictionary(Transform bone)
    {
        foreach (Transform childBone in bone)
        {
            rotations[childBone.name] = childBone.localRotation;
            if (childBone.GetChildCount() > 0)
            {
                UpdateBoneRotationsDictionary(childBone);
            }
        }
    }
    private void SmoothBoneRotations(Transform bone)
    {
        foreach (Transform childBone in bone)
        {
            Quaternion lerped = Quaternion.Slerp(rotations[childBone.name], childBone.localRotation, smoothAmount);
            childBone.localRotation = lerped;

            if (childBone.GetChildCount() > 0)
            {
                SmoothBoneRotations(childBone);
            }
        }
    }
    private void SmoothBonePostions(Transform bone)
    {
        foreach (Transform childBone in bone)
        {
            Vector3 lerped = Vector3.Slerp(positions[childBone.name], childBone.localPosition, smoothAmount);
            childBone.localPosition = lerped;

            if (childBone.GetChildCount() > 0)
            {
                SmoothBonePostions(childBone);
            }
        }
    }

    private void UpdateBonePositionsDictionary(Transform bone)
    {
        foreach (Transform childBone in bone)
        {
            positions[childBone.name] = childBone.localPosition;
            if (childBone.GetChildCount() > 0)
            {
                UpdateBonePositionsDictionary(childBone);
            }
        }
    }

    /// <summary>
    /// Needs Start to have created the dictionaries. The given bone is recorded first, then both
    /// walks from this object re-record every descendant.
    /// </summary>
    public void UpdateBoneImmeditaly(Transform bone)
    {
        positions[bone.name] = bone.localPosition;
        rotations[bone.name] = bone.localRotation;
        UpdateBoneRotationsDictionary(this.transform);
        UpdateBonePositionsDictionary(this.transform);
    }
}
