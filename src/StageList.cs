/*
 * Holds a prompt and a list of stages, where each stage has a name, remaining time, status,
 * selection state and RGBA colour. The copy constructors and Clone methods make deep copies.
 * StageList.Clone rebuilds its list from copies of each Stage, and Stage.Clone allocates a fresh
 * colour array, so editing a copy's stages or colour components leaves the source untouched.
 * GetStageColor turns a stage code string into a colour, and WashedOutStageColor derives a lighter
 * version of a stage's colour.
 */
using System.Collections.Generic;
using Android;
using InterfaceLayer;

namespace uk.co.RenbeFen
{
    public class StageList
    {
        public string Prompt = string.Empty;
        public List<Stage> Stages = new List<Stage>();

        public StageList()
        {
           
        }

        public StageList(StageList inputStages)
        {
            Clone(inputStages);
        }

        public void Clone(StageList inputStages)
        {
            this.Prompt = inputStages.Prompt;
            // Clearing first means that cloning into an existing list replaces its stages rather
            // than appending to them.
            this.Stages.Clear();
            foreach (Stage i in inputStages.Stages) this.Stages.Add(new Stage(i));
        }
    }

    public class Stage
    {
        private string _Name = string.Empty;
        private float _TimeRemaining = 0.0f;
        private string _Status = string.Empty;
        private bool _Selected = false;
        private bool _Selectable = false;
        /// <summary>
        /// Holds RGBA components in the 0 to 1 range, starting as opaque white. Clone reads indices
        /// 0 to 3, so any array assigned here needs at least four elements.
        /// </summary>
        private float[] _StageColor = new float[] { 1.0f, 1.0f, 1.0f, 1.0f };

        public Stage()
        {
            
        }

       public Stage(Stage inputStage)
        {
            Clone(inputStage);
        }

        public void Clone(Stage inputStage)
        {
            this._Name = inputStage.Name;
            this._TimeRemaining = inputStage.TimeRemaining;
            this._Status = inputStage.Status;
            this._Selected = inputStage.Selected;
            this._Selectable = inputStage.Selectable;
            // A new array is allocated rather than sharing the source's array, so later changes to
            // either stage's colour components do not reach the other.
            this._StageColor = new float[4];
            this._StageColor[0] = inputStage.StageColor[0];
            this._StageColor[1] = inputStage.StageColor[1];
            this._StageColor[2] = inputStage.StageColor[2];
            this._StageColor[3] = inputStage.StageColor[3];
        }

        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        public float TimeRemaining
        {
            get { return this._TimeRemaining; }
            set { this._TimeRemaining = value; }
        }

        public string Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }

        public bool Selected
        {
            get { return this._Selected; }
            set { this._Selected = value; }
        }

        public bool Selectable
        {
            get { return this._Selectable; }
            set { this._Selectable = value; }
        }

        /// <summary>
        /// Both the getter and the setter pass the array itself. Changing an element through this
        /// property therefore changes the stage's colour in place.
        /// </summary>
        public float[] StageColor
        {
            get { return this._StageColor; }
            set { this._StageColor = value; }
        }

        /// <summary>
        /// Each RGB component is moved halfway toward 1.0. For example, 0.5 becomes 0.5 + (1 - 0.5)
        /// / 2 = 0.75, while 1.0 stays 1.0. Index 3 is never assigned, so it keeps the new array's
        /// default of 0.
        /// </summary>
        public float[] WashedOutStageColor
        {
            get
            {
                float[] retVal = new float[4];
                retVal[0] = _StageColor[0];
                retVal[0] = retVal[0] + (1.0f - retVal[0]) / 2.0f;
                retVal[1] = _StageColor[1];
                retVal[1] = retVal[1] + (1.0f - retVal[1]) / 2.0f;
                retVal[2] = _StageColor[2];
                retVal[2] = retVal[2] + (1.0f - retVal[2]) / 2.0f;

                return retVal;
            }
        }

        public static float[] GetStageColor(string input)
        {
            // Any code other than "1" to "5", including null, falls through the switch and keeps
            // 0.75 on every colour channel with alpha at 1.0.
            float[] Retval = new float[4] { 0.75f, 0.75f, 0.75f, 1.0f };

            switch (input) //set the colors
            {
                // Each code sets one or two channels to 1.0 and the others to 0.5, leaving alpha
                // at 1.0. For example, "4" gives red and blue 1.0 and green 0.5.
                case "1":
                    {
                        Retval[0] = 1.0f;
                        Retval[1] = 0.50f;
                        Retval[2] = 0.50f;
                        break;
                    }
                case "2":
                    {
                        Retval[0] = 0.50f;
                        Retval[1] = 0.50f;
                        Retval[2] = 1.0f;
                        break;
                    }
                case "3":
                    {
                        Retval[0] = 0.50f;
                        Retval[1] = 1.0f;
                        Retval[2] = 0.50f;
                        break;
                    }
                case "4":
                    {
                        Retval[0] = 1.0f;
                        Retval[1] = 0.50f;
                        Retval[2] = 1.0f;
                        break;
                    }
                case "5":
                    {
                        Retval[0] = 1.0f;
                        Retval[1] = 1.0f;
                        Retval[2] = 0.50f;
                        break;
                    }
            }

            return Retval;
        }
    }
}
