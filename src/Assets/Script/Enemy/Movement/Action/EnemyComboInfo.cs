/// <summary>
/// Holds a fixed table of eight attack sequences, each seven attack IDs long, and hands out one
/// sequence by index, or a default value for an index outside the table.
/// </summary>
public class EnemyComboInfo : EnemyAtkInfoBase
{
    public EnemyComboInfo()
    {
    }

    /// <summary>
    /// Shared by all instances; Get indexes this array directly, so the trailing numbers are the
    /// indexes callers pass.
    /// </summary>
    static ComboInfo[] m_comboInfo = new ComboInfo[] {
		new ComboInfo( new eAtkID[]{ eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk1 } ),//0
		new ComboInfo( new eAtkID[]{ eAtkID.Atk2, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk5, eAtkID.Atk3, eAtkID.Atk1, eAtkID.Atk4 } ),//1
		new ComboInfo( new eAtkID[]{ eAtkID.Atk3, eAtkID.Atk4, eAtkID.Atk1, eAtkID.Atk5, eAtkID.Atk2, eAtkID.Atk4, eAtkID.Atk3 } ),//2
		new ComboInfo( new eAtkID[]{ eAtkID.Atk5, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk3, eAtkID.Atk4, eAtkID.Atk1, eAtkID.Atk5 } ),//3
		new ComboInfo( new eAtkID[]{ eAtkID.Atk5, eAtkID.Atk2, eAtkID.Atk1, eAtkID.Atk3, eAtkID.Atk5, eAtkID.Atk3, eAtkID.Atk1 } ),//4
		new ComboInfo( new eAtkID[]{ eAtkID.Atk4, eAtkID.Atk2, eAtkID.Atk3, eAtkID.Atk5, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk1 } ),//5
		new ComboInfo( new eAtkID[]{ eAtkID.Atk2, eAtkID.Atk4, eAtkID.Atk1, eAtkID.Atk5, eAtkID.Atk2, eAtkID.Atk3, eAtkID.Atk4 } ),//6
		new ComboInfo( new eAtkID[]{ eAtkID.Atk4, eAtkID.Atk5, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk4, eAtkID.Atk3, eAtkID.Atk5 } ),//7
	};

    /// <summary>
    /// The new modifier hides the base Get, so calls made through an EnemyAtkInfoBase reference
    /// reach the base version instead.
    /// </summary>
    static new public ComboInfo Get(int i)
    {
        // This condition checks only the upper bound, so a negative index passes it and is caught
        // by the check below.
        Helper.Break(m_comboInfo.Length > i, "[Error] GetComboInfo " + i);
        if (i < 0 || m_comboInfo.Length <= i)
        {
            // With eight entries, Get(8) or Get(-1) lands here and returns the type's default
            // value rather than throwing.
            return default(ComboInfo);
        }
        return m_comboInfo[i];
    }
}
