using System.Reflection;
using System.Resources;

namespace Amino
{
    /// <summary>
    /// Start warning that lists the bottles at 15 % or less and a waste bottle at 75 % or more, the
    /// limits Runtime.OnStartMethod checks.
    /// </summary>
    public class SolventsLowUI : StartWarningUI
    {
        public SolventsLowUI(SolventCalculator Solvents) : base(Images.SolventLow, 30, 54)
        {
            Name = "SolventsLowUI";
            ResourceManager rm = new ResourceManager("Amino.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            TitleLBL.Text = rm.GetString("SolventsLowTitle");
            TextLBL.Text = rm.GetString("SolventsLowText");
            AddBottle(rm.GetString("SolvTitleA"), Solvents.SolvA, Solvents.SolvAVolumn, false);
            AddBottle(rm.GetString("SolvTitleB"), Solvents.SolvB, Solvents.SolvBVolumn, false);
            AddBottle(rm.GetString("SolvTitleC"), Solvents.SolvC, Solvents.SolvCVolumn, false);
            AddBottle(rm.GetString("SolvTitleD"), Solvents.SolvD, Solvents.SolvDVolumn, false);
            AddBottle(rm.GetString("SolvTitleWater"), Solvents.Water, Solvents.WaterVolumn, false);
            AddBottle(rm.GetString("SolvTitleNinyhdrin"), Solvents.Ninhydrin, Solvents.NinhydrinVolumen, false);
            AddBottle(rm.GetString("SolvTitleWaste"), Solvents.Waste, Solvents.WasteVolumn, true);
        }

        private void AddBottle(string Name, float Level, float Volume, bool bWaste)
        {
            int nPercent = (int)(Level * 100f / Volume);
            if (bWaste ? nPercent >= 75 : nPercent <= 15)
                TextLBL.Text += " " + Name + " " + nPercent.ToString() + " %";
        }
    }
}
