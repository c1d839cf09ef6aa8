using UnityEngine;

/// <summary>
/// The old touch UI's attack and collide buttons: a click makes the player attack (or charge
/// forward and attack), then the button stays disabled while its mask fills over the cool-down.
/// </summary>
public class PlayUIManager : MonoBehaviour
{
    public AttackButtonHandler attackBtn;
    public CollideButtonHandler collideBtn;

    public float attackCoolDown = 1f;
    public float collideCoolDown = 3f;
    // how far the bull charges on collide
    public float collideDistance = 3f;

    // seconds into each cool-down; below 0 when the button is ready
    private float m_AttackTime = -1f;
    private float m_CollideTime = -1f;

    void Awake()
    {
        attackBtn.SetPlayUIManager(this);
        collideBtn.SetPlayUIManager(this);
    }

    public void OnAttack()
    {
        if (m_AttackTime >= 0f)
        {
            return;
        }
        SimulatorWorldController.instance.BPC.OnAttack();
        m_AttackTime = 0f;
        attackBtn.SetButtonEable(false);
        attackBtn.SetMaskSpriteVisible(true);
        attackBtn.UpdateFillAmout(0f);
    }

    public void OnCollide()
    {
        if (m_CollideTime >= 0f)
        {
            return;
        }
        BullPlayerController bpc = SimulatorWorldController.instance.BPC;
        bpc.transform.position += bpc.transform.forward * collideDistance;
        bpc.OnAttack();
        m_CollideTime = 0f;
        collideBtn.SetButtonEable(false);
        collideBtn.SetMaskSpriteVisible(true);
        collideBtn.UpdateFillAmout(0f);
    }

    void Update()
    {
        if (m_AttackTime >= 0f)
        {
            m_AttackTime += Time.deltaTime;
            if (m_AttackTime >= attackCoolDown)
            {
                m_AttackTime = -1f;
                attackBtn.SetMaskSpriteVisible(false);
                attackBtn.SetButtonEable(true);
            }
            else
            {
                attackBtn.UpdateFillAmout(m_AttackTime / attackCoolDown);
            }
        }
        if (m_CollideTime >= 0f)
        {
            m_CollideTime += Time.deltaTime;
            if (m_CollideTime >= collideCoolDown)
            {
                m_CollideTime = -1f;
                collideBtn.SetMaskSpriteVisible(false);
                collideBtn.SetButtonEable(true);
            }
            else
            {
                collideBtn.UpdateFillAmout(m_CollideTime / collideCoolDown);
            }
        }
    }
}
