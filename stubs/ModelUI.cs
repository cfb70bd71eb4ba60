// Stand-in for Tekla Structures (Tekla.Structures.Model.UI): the picker reads the picked points
// from standard input.
using System;
using System.Collections;
using System.Globalization;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{
    public class Picker
    {
        public enum PickPointEnum { PICK_TWO_POINTS }

        /// <summary>
        /// Prints the prompt and reads one point a line as "x y z". Input that ends before the
        /// points are read throws, as an interrupted pick does.
        /// </summary>
        public ArrayList PickPoints(PickPointEnum pickType, string prompt)
        {
            Console.WriteLine(prompt);
            ArrayList points = new ArrayList();
            while (points.Count < 2)
            {
                string line = Console.In.ReadLine();
                if (line == null)
                {
                    throw new ApplicationException("The pick was interrupted.");
                }
                string[] values = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                points.Add(new Point(double.Parse(values[0], CultureInfo.InvariantCulture), double.Parse(values[1], CultureInfo.InvariantCulture), double.Parse(values[2], CultureInfo.InvariantCulture)));
            }
            return points;
        }
    }
}
