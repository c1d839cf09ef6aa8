using UnityEngine;

/// <summary>
/// One row of Datas/WeaponData: a weapon the bull can carry, built from a number of one kind of
/// weapon part. Type is what BullPlayerController.EquipWeapon takes.
/// </summary>
public class WeaponData
{
    public int m_Id;
    public int m_Type;
    public string m_Name;
    public string m_Dsp;
    public int m_PartsId;
    public int m_PartsNum;
}

public class Weapon
{
    WeaponData m_Data;

    public Weapon(WeaponData data)
    {
        m_Data = data;
    }

    public int Id { get { return m_Data.m_Id; } }
    public int Type { get { return m_Data.m_Type; } }
    public string Name { get { return m_Data.m_Name; } }
    public string Dsp { get { return m_Data.m_Dsp; } }
    public int PartsId { get { return m_Data.m_PartsId; } }
    public int PartsNum { get { return m_Data.m_PartsNum; } }

    /// <summary>Parts of this weapon's kind in the depot.</summary>
    public int HavePartsNum { get { return GameData.Instance().depotData.parts[PartsId]; } }

    /// <summary>Enough parts are collected to build it.</summary>
    public bool IsHave { get { return HavePartsNum >= PartsNum; } }

    public bool IsEquiped { get { return GameData.Instance().depotData.equipedWeaponId == Id; } }
}
