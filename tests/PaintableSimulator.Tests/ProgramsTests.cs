using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using PaintableSimulator.Engine.PaintableComputers.Sensors;
using Xunit;

namespace PaintableSimulator.Tests
{
    /// <summary>
    /// What each program of Plugins/ computes on a small wall, read from its posts and from the
    /// colours of its default colorizer.
    /// </summary>
    public class ProgramsTests
    {
        const uint GradientId = 622918476;
        const uint PulsatorId = 515323198;

        static List<object> Posts(RemoteSimulator simulator, int computer, uint programId)
        {
            return Wall.Posts(simulator.GetComputer(computer).LocalHomepage, programId);
        }

        internal static List<Color> Colors(RemoteSimulator simulator, string program)
        {
            return simulator.ColorizeHomepages(Wall.Plugin(simulator.Plugins.ValidProcessFragments, program).DefaultColorizer);
        }

        /// <summary>
        /// Hops from the origin over the radio links of the wall.
        /// </summary>
        static int[] Hops(RemoteSimulator simulator, int origin)
        {
            int[] hops = Enumerable.Repeat(-1, simulator.ComputerList.Count).ToArray();
            Queue<int> queue = new Queue<int>(new[] { origin });
            hops[origin] = 0;
            while (queue.Count > 0)
            {
                int computer = queue.Dequeue();
                foreach (int neighbour in simulator.ComputerList[computer].NeighboursIndices.Where(n => hops[n] < 0))
                {
                    hops[neighbour] = hops[computer] + 1;
                    queue.Enqueue(neighbour);
                }
            }
            return hops;
        }

        [Fact]
        public void GradientFieldCountsHopsAndAveragesDistanceAwayFromTheOrigin()
        {
            RemoteSimulator wall = Wall.Remote(60);
            wall.InvadeComputer(0, Wall.Program(wall, "Gradient field", "GradientId", 7u));
            Wall.Steps(wall, 100);

            int[] hops = Hops(wall, 0);
            double[] distances = new double[hops.Length];
            for (int i = 0; i < hops.Length; i++)
            {
                object post = Assert.Single(Posts(wall, i, GradientId));
                Assert.Equal(7u, Wall.Field<uint>(post, "GradientId"));
                Assert.Equal((uint)hops[i], Wall.Field<uint>(post, "HopCount"));
                distances[i] = Wall.Field<double>(post, "Distance");
            }
            Assert.Equal(0.0, distances[0]);
            double[] meanByHops = Enumerable.Range(0, hops.Max() + 1).Select(h => Enumerable.Range(0, hops.Length).Where(i => hops[i] == h).Average(i => distances[i])).ToArray();
            for (int h = 1; h < meanByHops.Length; h++)
            {
                Assert.True(meanByHops[h] > meanByHops[h - 1], "mean distance at " + h + " hops");
            }
        }

        [Fact]
        public void PulsatorSendsRoundsFromItsSourceThatEveryListenerAdopts()
        {
            RemoteSimulator wall = Wall.Remote(40);
            wall.InvadeComputer(0, Wall.Program(wall, "Pulsator", "PulsAfter", 10));
            Wall.Steps(wall, 150);

            List<Color> colors = Colors(wall, "Pulsator");
            int sourceRound = (int)Posts(wall, 0, PulsatorId)[3];
            Assert.Equal("Pulsator", Posts(wall, 0, PulsatorId)[0]);
            Assert.True(sourceRound > 5);
            for (int i = 1; i < wall.ComputerList.Count; i++)
            {
                List<object> posts = Posts(wall, i, PulsatorId);
                Assert.Equal("PulsListener", posts[0]);
                int round = (int)posts[3];
                Assert.InRange(round, 1, sourceRound);
                Assert.Equal(round % 2 == 0 ? Color.Blue : Color.White, colors[i]);
            }
        }

        [Fact]
        public void VirusInfectsOutwardFromTheInvadedComputer()
        {
            RemoteSimulator wall = Wall.Remote(60);
            wall.InvadeComputer(0, Wall.Program(wall, "Virus: Ebola Prototype"));
            int[] hops = Hops(wall, 0);

            Wall.Steps(wall, 3);
            List<int> infected = Enumerable.Range(0, hops.Length).Where(i => Posts(wall, i, 0x3EB7353E).Count > 0).ToList();
            Assert.Contains(0, infected);
            Assert.InRange(infected.Count, 2, hops.Length - 1);
            Assert.True(infected.Max(i => hops[i]) < hops.Max());

            Wall.Steps(wall, 60);
            List<Color> colors = Colors(wall, "Virus: Ebola Prototype");
            for (int i = 0; i < hops.Length; i++)
            {
                Assert.Equal(new object[] { "I have infected you!" }, Posts(wall, i, 0x3EB7353E));
                Assert.Equal(Color.Red, colors[i]);
            }
        }

        [Fact]
        public void MojVirusTagsEveryComputerAndBojanjeVirusaPaintsTheTaggedRed()
        {
            RemoteSimulator wall = Wall.Remote(60);
            wall.InvadeComputer(0, Wall.Program(wall, "MojVirus"));
            Wall.Steps(wall, 4);
            List<Color> colors = Colors(wall, "MojVirus");
            for (int i = 0; i < colors.Count; i++)
            {
                Assert.Equal(Posts(wall, i, 0x1369).Count > 0 ? Color.Red : Color.Green, colors[i]);
            }
            Assert.Contains(Color.Green, colors);

            Wall.Steps(wall, 60);
            for (int i = 0; i < colors.Count; i++)
            {
                Assert.Equal(new object[] { "MojVirus" }, Posts(wall, i, 0x1369));
            }
            Assert.All(Colors(wall, "MojVirus"), color => Assert.Equal(Color.Red, color));
        }

        [Fact]
        public void PrimeNumbersCalculatorSharesTheRangeAndCollectsOnlyPrimes()
        {
            RemoteSimulator wall = Wall.Remote(60);
            wall.InvadeComputer(0, Wall.Program(wall, "Prime Numbers Calculator", "MaxPrimeNumber", 300, "Interval", 10));
            Wall.Steps(wall, 100);

            Func<int, bool> prime = n => n > 1 && Enumerable.Range(2, n - 2).All(d => n % d != 0);
            List<object> workers = Enumerable.Range(0, wall.ComputerList.Count).SelectMany(i => Posts(wall, i, GradientId)).ToList();
            Assert.All(workers.SelectMany(post => Wall.Field<List<int>>(post, "rezultati")), n => Assert.True(prime(n), n + " is no prime"));
            // Each computer tests its own slice of the range.
            List<int[]> slices = workers.Select(post => new[] { Wall.Field<int>(post, "pocetakZaObradu"), Wall.Field<int>(post, "krajZaObradu") }).Where(slice => slice[1] > slice[0]).ToList();
            Assert.True(slices.Count > 5);
            Assert.All(slices, slice => Assert.True(slice[1] - slice[0] < 100));
            // The last slices may reach a little past the maximum.
            Assert.Subset(new HashSet<int>(Wall.Field<List<int>>(Posts(wall, 0, GradientId)[0], "rezultati")), new HashSet<int>(Enumerable.Range(2, 298).Where(prime)));
            Assert.Equal(Color.Tomato, Colors(wall, "Prime Numbers Calculator")[0]);

            // A computer alone waits for a neighbour, then the range is shared and tested up to and
            // with a prime maximum.
            EngineSettings apart = Wall.Settings(2);
            apart.SpaceBetweenPaintableComputers = 200;
            RemoteSimulator alone = Wall.Remote(apart, typeof(GenericPaintableComputer));
            alone.InvadeComputer(0, Wall.Program(alone, "Prime Numbers Calculator", "MaxPrimeNumber", 47, "Interval", 10));
            Wall.Steps(alone, 20);
            Point at = alone.ComputerList[0].Location;
            alone.AddComputer(typeof(GenericPaintableComputer), new Point(at.X + 10, at.Y));
            Wall.Steps(alone, 100);
            Assert.Equal(Enumerable.Range(2, 46).Where(prime), Enumerable.Range(0, alone.ComputerList.Count).SelectMany(i => Posts(alone, i, GradientId)).SelectMany(post => Wall.Field<List<int>>(post, "rezultati")).Distinct().OrderBy(n => n));
        }

        /// <summary>
        /// Image Presentation's three portals on three corners of the wall, the first with a
        /// picture whose left half is red and right half blue.
        /// </summary>
        internal static void ImagePortals(RemoteSimulator wall)
        {
            List<SimpleComputerInfo> computers = wall.ComputerList;
            Func<Func<Point, int>, int> corner = measure => Enumerable.Range(0, computers.Count).OrderBy(i => measure(computers[i].Location)).First();
            // Left half red, right half blue.
            Bitmap picture = new Bitmap(20, 20);
            for (int x = 0; x < 20; x++)
            {
                for (int y = 0; y < 20; y++)
                {
                    picture.SetPixel(x, y, x < 10 ? Color.Red : Color.Blue);
                }
            }
            wall.InvadeComputer(corner(p => p.X + p.Y), Wall.Program(wall, "Image Presentation", "TipLokatora", "Prvi", "SlikaZaPrikaz", picture));
            wall.InvadeComputer(corner(p => p.Y - p.X), Wall.Program(wall, "Image Presentation", "TipLokatora", "Drugi"));
            wall.InvadeComputer(corner(p => p.X - p.Y), Wall.Program(wall, "Image Presentation", "TipLokatora", "Treci"));
        }

        [Fact]
        public void ImagePresentationShowsTheBitmapAcrossTheWallFromItsThreePortals()
        {
            EngineSettings settings = Wall.Settings(100);
            settings.WallSizeRatio = new Size(1, 1);
            RemoteSimulator wall = Wall.Remote(settings, typeof(GenericPaintableComputer));
            List<SimpleComputerInfo> computers = wall.ComputerList;
            ImagePortals(wall);
            Wall.Steps(wall, 400);

            List<Color> colors = Colors(wall, "Image Presentation");
            List<int> red = Enumerable.Range(0, computers.Count).Where(i => colors[i].ToArgb() == Color.Red.ToArgb()).ToList();
            List<int> blue = Enumerable.Range(0, computers.Count).Where(i => colors[i].ToArgb() == Color.Blue.ToArgb()).ToList();
            Assert.Equal(computers.Count, red.Count + blue.Count + colors.Count(c => c == Color.White));
            Assert.True(red.Count > 5 && blue.Count > 5);
            Assert.True(red.Average(i => computers[i].Location.X) < blue.Average(i => computers[i].Location.X));
        }

        [Fact]
        public void ShadowfaxMessengerCarriesMessagesFromInitiatorToListenerAndBack()
        {
            RemoteSimulator wall = Wall.Remote(60);
            int listener = wall.ComputerList.Count - 1;
            wall.InvadeComputer(0, Wall.Program(wall, "Shadowfax messenger", "Personality", "Initiator", "Name", "Alice", "Destination", "Bob"));
            wall.InvadeComputer(listener, Wall.Program(wall, "Shadowfax messenger", "Personality", "Listener", "Name", "Bob"));
            Wall.Steps(wall, 250);

            List<object> initiator = Posts(wall, 0, 1420627706);
            List<object> bob = Posts(wall, listener, 1420627706);
            Assert.Equal("Shadowfax:Initiator;", initiator[0]);
            Assert.Equal("Listener:Waiting", bob[1]);
            // The initiator numbers its messages in slot 9 and counts one up per answer.
            Assert.True((int)initiator[9] > 3);
            Assert.StartsWith("RESPMESG=", (string)bob[16]);
            Assert.Contains(Enumerable.Range(1, listener - 1), i => Posts(wall, i, 1420627706)[0].Equals("Shadowfax:Carrier"));

            List<Color> colors = Colors(wall, "Shadowfax messenger");
            Assert.Equal((Color)initiator[15], colors[0]);
            Assert.Equal(Color.BlueViolet, colors[listener]);
        }

        [Fact]
        public void BioFieldMarksTheEdgeOfTheWallRed()
        {
            RemoteSimulator wall = Wall.Remote(60);
            wall.InvadeComputer(25, Wall.Program(wall, "BioField", "NeighbourCount", 10));
            // A copy spreads on only every 201st update.
            Wall.Steps(wall, 600);

            List<Color> colors = Colors(wall, "BioField");
            List<int> reached = Enumerable.Range(0, colors.Count).Where(i => Posts(wall, i, PulsatorId).Count > 0).ToList();
            Assert.True(reached.Count > colors.Count / 2);
            // A computer with all ten neighbours is inside; one short of them is on the edge
            // unless fewer than two of its neighbours are edges or unreached.
            List<int> edges = reached.Where(i => wall.ComputerList[i].NeighboursIndices.Count < 10).ToList();
            Assert.All(reached.Except(edges), i => Assert.Equal("NeRub", Posts(wall, i, PulsatorId)[0]));
            Assert.True(edges.Count(i => Posts(wall, i, PulsatorId)[0].Equals("Rub")) > edges.Count * 4 / 5);
            Assert.All(reached, i => Assert.Equal(Posts(wall, i, PulsatorId)[0].Equals("Rub") ? Color.Red : Color.White, colors[i]));
        }

        [Fact]
        public void BreadcrumbNumbersEachComputerWithItsHopsFromTheOrigin()
        {
            RemoteSimulator wall = Wall.Remote(60);
            wall.InvadeComputer(0, Wall.Program(wall, "Breadcrumb"));
            Wall.Steps(wall, 150);

            int[] hops = Hops(wall, 0);
            for (int i = 0; i < hops.Length; i++)
            {
                Assert.Equal(hops[i], (int)Posts(wall, i, 0xFFA4F148)[0]);
            }
            Colors(wall, "Breadcrumb");
            List<Color> colors = Colors(wall, "Breadcrumb");
            int farthest = Array.IndexOf(hops, hops.Max());
            Assert.True(colors[0].G > colors[farthest].G);
        }
        /// <summary>
        /// The three anchors of Coordinate Tunnel, laid one after the other as the comments of
        /// the program ask: First at the top left (0, 0), Second at the top right (12, 0), Third
        /// at the bottom left, whose coordinates the program works out. With no steps before the
        /// Second, it is laid before the First's field reaches it, so its updates fail until the
        /// field comes; after 100 steps the field has settled and the hops between them are the fewest.
        /// </summary>
        static RemoteSimulator CoordinateTunnel(out int[] anchors, int stepsBeforeSecond)
        {
            RemoteSimulator wall = Wall.Remote(60);
            List<SimpleComputerInfo> computers = wall.ComputerList;
            Func<Func<Point, int>, int> corner = measure => Enumerable.Range(0, computers.Count).OrderBy(i => measure(computers[i].Location)).First();
            anchors = new[] { corner(p => p.X + p.Y), corner(p => p.Y - p.X), corner(p => p.X - p.Y) };
            wall.InvadeComputer(anchors[0], Wall.Program(wall, "Coordinate Tunnel", "Tip", "First", "GradientId1", 1, "GradientId2", 1, "StartPoint", new Point(0, 0)));
            Wall.Steps(wall, stepsBeforeSecond);
            wall.InvadeComputer(anchors[1], Wall.Program(wall, "Coordinate Tunnel", "Tip", "Second", "GradientId1", 2, "GradientId2", 2, "StartPoint", new Point(12, 0)));
            Wall.Steps(wall, 100);
            wall.InvadeComputer(anchors[2], Wall.Program(wall, "Coordinate Tunnel", "Tip", "Third", "GradientId1", 3, "GradientId2", 3));
            Wall.Steps(wall, 100);
            return wall;
        }

        [Fact]
        public void CoordinateTunnelCountsHopsToEachAnchorAndScalesThemToCoordinates()
        {
            int[] anchors;
            RemoteSimulator wall = CoordinateTunnel(out anchors, 0);
            int[][] hops = anchors.Select(anchor => Hops(wall, anchor)).ToArray();
            // The Second anchor posts the hops of the path by which the First anchor's field first
            // reached it: never fewer than the fewest hops, and one more when a longer path came first.
            double between = (double)Posts(wall, anchors[1], 680590156)[3];
            Assert.InRange(between, hops[0][anchors[1]], hops[0][anchors[1]] + 1);
            for (int i = 0; i < wall.ComputerList.Count; i++)
            {
                List<object> posts = Posts(wall, i, 680590156);
                Assert.Equal(6, posts.Count);
                for (int anchor = 0; anchor < 3; anchor++)
                {
                    double[] field = (double[])posts[anchor];
                    Assert.Equal(new double[] { anchor + 1, anchor + 1, hops[anchor][i] }, field.Take(3));
                }
                // The hops from the first anchor to the second, and coordinates per hop.
                Assert.Equal(between, posts[3]);
                Assert.Equal(12.0 / between, (double)posts[5], 6);
            }
        }

        [Fact]
        public void CoordinateCalculatorTrilateratesTheCoordinatesOfEveryComputer()
        {
            int[] anchors;
            RemoteSimulator wall = CoordinateTunnel(out anchors, 100);
            wall.InvadeComputer(20, Wall.Program(wall, "Coordinate Calculator"));
            Wall.Steps(wall, 100);

            List<SimpleComputerInfo> computers = wall.ComputerList;
            Point origin = computers[anchors[0]].Location;
            double scale = 12.0 / (computers[anchors[1]].Location.X - origin.X);
            int[][] coordinates = Enumerable.Range(0, computers.Count).Select(i => Posts(wall, i, 680590157).Cast<int>().ToArray()).ToArray();
            Assert.All(coordinates, xy => Assert.Equal(2, xy.Length));
            int close = Enumerable.Range(0, computers.Count).Count(i => Math.Abs(coordinates[i][0] - (computers[i].Location.X - origin.X) * scale) <= 2);
            Assert.True(close > computers.Count * 3 / 4);

            // Exact distances to three anchors give back the point itself, not its mirror image.
            ProcessFragmentBase calculator = Wall.Program(wall, "Coordinate Calculator");
            Point point = new Point(95, 10);
            object[] anchorsAndDistances = new[] { new Point(10, 10), new Point(90, 20), new Point(30, 80) }.SelectMany(anchor => new object[] { anchor, Wall.Distance(anchor, point) }).ToArray();
            Assert.Equal(point, calculator.GetType().GetMethod("Trilaterate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(calculator, anchorsAndDistances));
        }

        [Fact]
        public void CoordinateSeekerMovesToTheComputerNearestItsTargetCoordinates()
        {
            int[] anchors;
            RemoteSimulator wall = CoordinateTunnel(out anchors, 100);
            wall.InvadeComputer(20, Wall.Program(wall, "Coordinate Calculator"));
            Wall.Steps(wall, 100);
            Func<int, int> offTarget = i => Math.Abs((int)Posts(wall, i, 680590157)[0] - 12) + Math.Abs((int)Posts(wall, i, 680590157)[1]);
            // It starts where the calculated coordinates lie farthest from the target, so that it
            // has a neighbour to go to: near an anchor they may bend and leave no nearer neighbour.
            int start = Enumerable.Range(0, wall.ComputerList.Count).OrderByDescending(offTarget).First();
            wall.InvadeComputer(start, Wall.Program(wall, "Coordinate Seeker", "Coordinate1", 12, "Coordinate2", 0));
            Wall.Steps(wall, 100);

            List<int> visited = Enumerable.Range(0, wall.ComputerList.Count).Where(i => wall.GetComputer(i).LocalHomepage.ContainsKey(680590158)).ToList();
            // It steps to the neighbour nearest the target until none is nearer than where it is.
            int nearest = visited.OrderBy(offTarget).First();
            Assert.True(offTarget(nearest) < offTarget(start));
            Assert.All(wall.ComputerList[nearest].NeighboursIndices, i => Assert.True(offTarget(i) >= offTarget(nearest)));
            List<Color> colors = Colors(wall, "Coordinate Seeker");
            Assert.All(visited, i => Assert.Equal(Color.Yellow, colors[i]));
        }

        [Fact]
        public void SensorsPostWhatTheirFeedersMeasureAtTheirPlaceAndTheirColorizersShowIt()
        {
            GenericSimulator wall = Wall.Generic(60);
            try
            {
                Size size = wall.SimulatorStatus.Environment.WallSize;
                Point pressureAt = new Point(size.Width / 2 + 4, size.Height / 2 + 3);
                wall.InsertSensors(new List<Point> { pressureAt, new Point(5, 5) }, new List<Type> { typeof(PressureSensorComputer), typeof(TemperatureSensorPaintableComputer) });
                wall.Step();

                PConTheWall pressure = wall.CustomComputerList[60];
                PConTheWall temperature = wall.CustomComputerList[61];
                Assert.True(pressure.IsSensor && temperature.IsSensor);
                double expected = new AntWalkerDataFeeder(size).GetValue(pressureAt, wall.SimulatorStatus.TickCount);
                Assert.Equal(expected, (double)pressure.PaintableComputer.LocalHomepage[PressureSensorComputer.ProcessFragmentId][0]);
                double heat = (double)temperature.PaintableComputer.LocalHomepage[TemperatureSensorPaintableComputer.TemperatureSensorProcessFragmentId][0];
                Assert.True(heat > 0);

                int yellow = Math.Min(255, (int)(255 * expected / 10));
                Assert.Equal(Color.FromArgb(yellow, yellow, 0), wall.ColorizeHomepages(Wall.Plugin(wall.Plugins.ValidSensors, "PressureSensorComputer").DefaultColorizer)[60]);
                Color red = wall.ColorizeHomepages(Wall.Plugin(wall.Plugins.ValidSensors, "TemperatureSensorPaintableComputer").DefaultColorizer)[61];
                Assert.True(red.R > 0 && red.G == 0 && red.B == 0);
            }
            finally
            {
                wall.Terminate();
            }
        }
    }
}
