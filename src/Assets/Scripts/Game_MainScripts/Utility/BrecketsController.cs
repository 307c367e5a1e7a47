using GameCore.Managers;
using UnityEngine;

namespace GameCore
{
    /// <summary>
    /// Teeth are marked active one at a time. Bracket k joins teeth k and k+1, so six teeth per row
    /// share five brackets. When two neighbours are both active, their bracket line grows and both
    /// teeth rotate back toward zero.
    /// </summary>
    public class BrecketsController
    {
        private const int COUNT_OF_TEETH = 6;
        private const int COUNT_OF_BRECKETS = 5;
        private bool[] _topTeeth;
        private bool[] _bottomTeeth;
        private float _speed = 3f;
        private Vector3 _lineScaling = new Vector3(1.5f, 1f, 1f);
        private ITimerManager _timer;
        private GameObject[] _topBreckets;
        private GameObject[] _bottomBreckets;
        private Transform[] _topTeethForRotation;
        private Transform[] _bottomTeethForRotation;

        public BrecketsController()
        {
            _topTeeth = new bool[COUNT_OF_TEETH];
            _bottomTeeth = new bool[COUNT_OF_TEETH];
            _topBreckets = new GameObject[COUNT_OF_BRECKETS];
            _bottomBreckets = new GameObject[COUNT_OF_BRECKETS];
            _topTeethForRotation = new Transform[COUNT_OF_TEETH];
            _bottomTeethForRotation = new Transform[COUNT_OF_TEETH];

            _timer = GameApp.Game.Instance.GetManager<ITimerManager>();

            InitBracketsAndTeeth();
        }

        //
        // InitBracketsAndTeeth
        //
        // Find and assign all bracket and all tooth on scene
        //
        private void InitBracketsAndTeeth()
        {
            // Requires the "Game" hierarchy with five bracket children per row and six teeth per
            // row, or construction throws.
            Transform board = GameObject.Find("Game").transform;
            Transform brackets = board.Find("LargeCharacter/Head/Mouth/Brackets");
            Transform topBrackets = brackets.transform.Find("Top");
            Transform bottomBrackets = brackets.transform.Find("Bottom");
            Transform teethRootForRotation = board.Find("LargeCharacter/Head/Mouth/Open/Teeth");
            Transform topTeethRootForRotation = teethRootForRotation.transform.Find("Up");
            Transform bottomTeethRootForRotation = teethRootForRotation.transform.Find("Down");

            for (int i = 0; i < COUNT_OF_BRECKETS; i++)
            {
                _topBreckets[i] = topBrackets.GetChild(i).gameObject;
                _bottomBreckets[i] = bottomBrackets.GetChild(i).gameObject;

                // Brackets start hidden and are shown only when a connection forms.
                topBrackets.GetChild(i).gameObject.SetActive(false);
                bottomBrackets.GetChild(i).gameObject.SetActive(false);
            }

            for (int i = 0; i < COUNT_OF_TEETH; i++)
            {
                _topTeethForRotation[i] = topTeethRootForRotation.GetChild(i);
                _bottomTeethForRotation[i] = bottomTeethRootForRotation.GetChild(i);
            }
        }

        //
        // UpdateTeethStatus
        //
        // Update status where tooth active. Status TRUE mean this tooth is active
        //
        // Parameters:
        // numberOfTeeth - number of tooth in a order
        // isTop - is it top group or bottom
        public void UpdateTeethStatus(int numberOfTeeth, bool isTop)
        {
            // numberOfTeeth must be 0..5. Marking a tooth twice re-runs the neighbour check.
            if (isTop)
            {
                _topTeeth[numberOfTeeth] = true;

                CheckConnection(numberOfTeeth, _topTeeth);
            }
            else
            {
                _bottomTeeth[numberOfTeeth] = true;

                CheckConnection(numberOfTeeth, _bottomTeeth);
            }
        }

        //
        // CheckConnection
        //
        // Chceck active tooth. If finded active one - Create connection between that teeth
        //
        // Parameters:
        // numberOfTeeth - is it top group or bottom
        // teethPack - collection of teeth
        private void CheckConnection(int numOfTeeth, bool[] teethPack)
        {
            // Tooth i links right through bracket i and left through bracket i-1. For example,
            // activating tooth 3 with tooth 2 already active grows bracket 2.
            if (numOfTeeth + 1 < COUNT_OF_TEETH)
            {
                if (teethPack[numOfTeeth + 1])
                {
                    CreateConnection(numOfTeeth, teethPack);
                }
            }
            if (numOfTeeth - 1 >= 0)
            {
                if (teethPack[numOfTeeth - 1])
                {
                    CreateConnection(numOfTeeth - 1, teethPack);
                }
            }
        }

        //
        // CreateConnection
        //
        // Creator of connection. Save pack of teeth for rotation during grow process
        //
        // Parameters:
        // numberOfTeeth - filter for choose next teeth
        // teethPack - top or bottom teeth, depents on teethPack
        private void CreateConnection(int numberOfConnection, bool[] teethPack)
        {
            GameObject connection;
            object[] teethPackForRotation = new object[2];

            // Reference comparison chooses the row, so only the two field arrays are valid here.
            if (teethPack == _topTeeth)
            {
                connection = _topBreckets[numberOfConnection];
                connection.SetActive(true);
                teethPackForRotation[0] = _topTeethForRotation[numberOfConnection];
                // The connection index is at most 4 from CheckConnection, so index + 1 stays
                // within the six teeth.
                if (numberOfConnection + 1 <= COUNT_OF_TEETH)
                    teethPackForRotation[1] = _topTeethForRotation[numberOfConnection + 1];
            }
            else
            {
                connection = _bottomBreckets[numberOfConnection];
                connection.SetActive(true);
                teethPackForRotation[0] = _bottomTeethForRotation[numberOfConnection];
                if (numberOfConnection + 1 <= COUNT_OF_TEETH)
                    teethPackForRotation[1] = _bottomTeethForRotation[numberOfConnection + 1];
            }

            GorwConnection(connection, teethPackForRotation);
        }

        //
        // GrowConnection
        //
        // Set zero scale line and start loops of adding timers
        //
        // Parameters:
        // connection - gameObject, which will be increased
        // teethData - list with two Transform component. This lists for rotation of teeth during animation
        private void GorwConnection(GameObject connection, object[] teethData)
        {
            Transform line = connection.transform.Find("Line");

            // A line with positive X scale is already grown or growing, so repeated connections
            // never restart it. The line must start at X scale 0 or less.
            if (line.localScale.x > 0)
            {
                return;
            }

            object[] obj = new object[] { line };
            _timer.AddTimer(GrowProcess, obj, 0.01f, true);

            if (teethData[0] != null)
            {
                object[] teethForRotation = new object[] { teethData[0] };
                _timer.AddTimer(RotateTeeth, teethForRotation, 0.01f, true);
            }

            if (teethData[1] != null)
            {
                object[] teethForRotation = new object[] { teethData[1] };
                _timer.AddTimer(RotateTeeth, teethForRotation, 0.01f, true);
            }
        }

        //
        // GrowProcess
        //
        // Grow line to scale 1.4. when scale 1.4 it's will be stop him
        //
        // Parameters:
        // obj - first element is Transform of object, which will be increased
        private void GrowProcess(object[] obj)
        {
            Transform line = obj[0] as Transform;

            // Moves at 3 units per second toward (1.5, 1, 1). From 0 it stops after about 0.47 s
            // at X 1.4, before the target is reached.
            line.localScale = Vector3.MoveTowards(line.localScale, _lineScaling, Time.deltaTime * _speed);

            if (line.localScale.x >= 1.4f)
            {
                _timer.StopTimer(GrowProcess);
            }
        }

        //
        // RotateTeeth
        //
        // Rotation to top or bottom. If have been pass half of animation - will BE stop
        //
        // Parameters:
        // obj - first element is Transform of object, which will be rotated
        public void RotateTeeth(object[] obj)
        {
            Transform rotationObject = obj[0] as Transform;

            // localEulerAngles.z is in 0..360, so within 3 degrees of zero on either side counts
            // as finished. The step below still runs once after stopping.
            if (rotationObject.localEulerAngles.z >= 0 && rotationObject.localEulerAngles.z <= 3
                || rotationObject.localEulerAngles.z >= 357 && rotationObject.localEulerAngles.z <= 360)
            {
                _timer.StopTimer(RotateTeeth);
            }

            // Angles in 0..100 turn down toward 0 and angles in 260..360 turn up toward 360, at
            // most 1 degree per call. Angles between 100 and 260 are left alone.
            if (rotationObject.localEulerAngles.z >= 0 && rotationObject.localEulerAngles.z <= 100)
            {
                rotationObject.localEulerAngles = Vector3.MoveTowards(rotationObject.localEulerAngles,
                    new Vector3(0, 0, rotationObject.localEulerAngles.z - 1), Time.deltaTime * _speed * 10);
            }
            else if (rotationObject.localEulerAngles.z >= 260 && rotationObject.localEulerAngles.z <= 360)
            {
                rotationObject.localEulerAngles = Vector3.MoveTowards(rotationObject.localEulerAngles,
                new Vector3(0, 0, rotationObject.localEulerAngles.z + 1), Time.deltaTime * _speed * 10);
            }
        }
    }
}
