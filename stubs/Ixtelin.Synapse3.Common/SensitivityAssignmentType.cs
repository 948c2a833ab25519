// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the sensitivity assignments.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The sensitivity assignments (localized). Names that stand for one option share its value.
    /// </summary>
    public enum SensitivityAssignmentType
    {
        /// <summary>On-the-fly sensitivity: the branch that shows the on-the-fly panel.</summary>
        [StringValue("On The Fly Sensitivity")]
        ON_THE_FLY_SENSITIVITY = 0,
        ON_THE_FLY = ON_THE_FLY_SENSITIVITY,
        Sensitivity = ON_THE_FLY_SENSITIVITY,
        OnTheFly = ON_THE_FLY_SENSITIVITY,
        Custome = ON_THE_FLY_SENSITIVITY,

        /// <summary>Preset sensitivity: the branch that passes the X/Y values.</summary>
        [StringValue("Sensitivity Stages")]
        SENSITIVITY = 1,
        PRESET = SENSITIVITY,
        Default = SENSITIVITY,

        [StringValue("Increase Sensitivity")]
        IncreaseSensitivity = 2,
        SensitivityIncrease = IncreaseSensitivity,

        [StringValue("Decrease Sensitivity")]
        DecreaseSensitivity = 3,
        SensitivityDecrease = DecreaseSensitivity,

        [StringValue("Next Sensitivity Stage")]
        NextSensitivityLevel = 4,

        [StringValue("Previous Sensitivity Stage")]
        PreviousSensitivityLevel = 5,

        [StringValue("Cycle Sensitivity Stages Up")]
        ChecklistSensitivityLevel = 6,
        SensitivityUp = ChecklistSensitivityLevel,

        [StringValue("Cycle Sensitivity Stages Down")]
        ChecklistSensitivityLevelReverse = 7,
        SensitivityDown = ChecklistSensitivityLevelReverse,

        [StringValue("Sensitivity Both")]
        SensitivityBoth = 8,

        [StringValue("Sensitivity Cycle")]
        SensitivityCycle = 9
    }
}
