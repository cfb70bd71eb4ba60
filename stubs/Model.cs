// Stand-in for Tekla Structures (Tekla.Structures.Model): only the members that the plug-in
// calls, written from its callers. Points are kept as the plug-in gives them, in the work plane
// that is current at the time.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class ModelInfo
    {
        public string ModelPath;
    }

    /// <summary>
    /// The open model. Every Model shares the one list of objects and the one work plane.
    /// </summary>
    public class Model
    {
        public static readonly List<ModelObject> Objects = new List<ModelObject>();
        private static readonly WorkPlaneHandler workPlaneHandler = new WorkPlaneHandler();

        public WorkPlaneHandler GetWorkPlaneHandler()
        {
            return workPlaneHandler;
        }

        /// <summary>
        /// The model folder is the current directory.
        /// </summary>
        public ModelInfo GetInfo()
        {
            ModelInfo info = new ModelInfo();
            info.ModelPath = Directory.GetCurrentDirectory();
            return info;
        }
    }

    public class WorkPlaneHandler
    {
        private TransformationPlane currentPlane = new TransformationPlane();

        public bool SetCurrentTransformationPlane(TransformationPlane plane)
        {
            currentPlane = plane;
            return true;
        }

        public TransformationPlane GetCurrentTransformationPlane()
        {
            return currentPlane;
        }
    }

    /// <summary>
    /// A work plane; without a coordinate system it is the global one.
    /// </summary>
    public class TransformationPlane
    {
        public CoordinateSystem CoordinateSystem;

        public TransformationPlane()
        {
        }

        public TransformationPlane(CoordinateSystem coordinateSystem)
        {
            CoordinateSystem = coordinateSystem;
        }
    }

    public abstract class ModelObject
    {
        public Dictionary<string, string> UserProperties = new Dictionary<string, string>();

        public bool Insert()
        {
            Model.Objects.Add(this);
            return true;
        }

        /// <summary>
        /// Changes are kept on the object itself, so this only tells whether the model holds it.
        /// </summary>
        public bool Modify()
        {
            return Model.Objects.Contains(this);
        }

        public bool Delete()
        {
            return Model.Objects.Remove(this);
        }

        public bool SetUserProperty(string name, string value)
        {
            UserProperties[name] = value;
            return true;
        }
    }

    public class Profile
    {
        public string ProfileString = "";
    }

    public class Material
    {
        public string MaterialString = "";
    }

    public class NumberingSeries
    {
        public string Prefix = "";
    }

    public class Position
    {
        public enum PlaneEnum { MIDDLE, LEFT, RIGHT }
        public enum RotationEnum { FRONT, TOP, BACK, BELOW }
        public enum DepthEnum { MIDDLE, FRONT, BEHIND }

        public PlaneEnum Plane;
        public double PlaneOffset;
        public RotationEnum Rotation;
        public double RotationOffset;
        public DepthEnum Depth;
        public double DepthOffset;
    }

    public abstract class Part : ModelObject
    {
        public Profile Profile = new Profile();
        public Material Material = new Material();
        public NumberingSeries PartNumber = new NumberingSeries();
        public NumberingSeries AssemblyNumber = new NumberingSeries();
        public string Name = "";
        public string Finish = "";
        public string Class = "";
        public Position Position = new Position();
        private Assembly assembly;

        /// <summary>
        /// The part's own assembly, with the part as its main part. It stands in the model from
        /// the first call on.
        /// </summary>
        public Assembly GetAssembly()
        {
            if (assembly == null)
            {
                assembly = new Assembly();
                assembly.MainPart = this;
                assembly.Insert();
            }
            return assembly;
        }
    }

    public class Beam : Part
    {
        public Point StartPoint = new Point();
        public Point EndPoint = new Point();

        /// <summary>
        /// Origin at the start point, x along the beam, y square to it and upward.
        /// </summary>
        public CoordinateSystem GetCoordinateSystem()
        {
            Vector axisX = new Vector(EndPoint.X - StartPoint.X, EndPoint.Y - StartPoint.Y, EndPoint.Z - StartPoint.Z);
            Vector axisY = new Vector(-axisX.X * axisX.Z, -axisX.Y * axisX.Z, axisX.X * axisX.X + axisX.Y * axisX.Y);
            return new CoordinateSystem(new Point(StartPoint.X, StartPoint.Y, StartPoint.Z), axisX, axisY);
        }
    }

    public class Chamfer
    {
        public enum ChamferTypeEnum { CHAMFER_ARC_POINT }

        public double X;
        public double Y;
        public ChamferTypeEnum Type;

        public Chamfer(double x, double y, ChamferTypeEnum type)
        {
            X = x;
            Y = y;
            Type = type;
        }
    }

    /// <summary>
    /// A point of a contour, with the chamfer at that point, or null for none.
    /// </summary>
    public class ContourPoint : Point
    {
        public Chamfer Chamfer;

        public ContourPoint(Point point, Chamfer chamfer) : base(point.X, point.Y, point.Z)
        {
            Chamfer = chamfer;
        }
    }

    public class Contour
    {
        public List<ContourPoint> ContourPoints = new List<ContourPoint>();

        public void AddContourPoint(ContourPoint point)
        {
            ContourPoints.Add(point);
        }
    }

    public class PolyBeam : Part
    {
        public Contour Contour = new Contour();
    }

    public class ContourPlate : Part
    {
        public Contour Contour = new Contour();

        public void AddContourPoint(ContourPoint point)
        {
            Contour.AddContourPoint(point);
        }
    }

    public class Assembly : ModelObject
    {
        public string Name = "";
        public Part MainPart;
        public List<ModelObject> Members = new List<ModelObject>();

        public bool Add(ArrayList objects)
        {
            foreach (ModelObject modelObject in objects)
            {
                Members.Add(modelObject);
            }
            return true;
        }
    }

    /// <summary>
    /// Holes, and bolts where Bolt is set, through the part to be bolted, the part bolted to and
    /// any other parts.
    /// </summary>
    public abstract class BoltGroup : ModelObject
    {
        public enum BoltHoleTypeEnum { HOLE_TYPE_SLOTTED }

        public BoltHoleTypeEnum HoleType;
        public Part PartToBeBolted;
        public Part PartToBoltTo;
        public List<Part> OtherPartsToBolt = new List<Part>();
        public double BoltSize;
        public double Tolerance;
        public bool Bolt;
        public bool Hole1;
        public bool Hole2;
        public bool Hole3;
        public bool Hole4;
        public bool Hole5;
        public bool Washer1;
        public bool Washer2;
        public bool Washer3;
        public Point FirstPosition = new Point();
        public Point SecondPosition = new Point();
        public double SlottedHoleX;
        public double SlottedHoleY;
        public Position Position = new Position();

        public bool AddOtherPartToBolt(Part part)
        {
            OtherPartsToBolt.Add(part);
            return true;
        }
    }

    /// <summary>
    /// Bolts in rows: the X distances run from the first position toward the second, the Y
    /// distances square to it.
    /// </summary>
    public class BoltArray : BoltGroup
    {
        public List<double> BoltDistX = new List<double>();
        public List<double> BoltDistY = new List<double>();

        public void AddBoltDistX(double distance)
        {
            BoltDistX.Add(distance);
        }

        public void AddBoltDistY(double distance)
        {
            BoltDistY.Add(distance);
        }
    }
}
