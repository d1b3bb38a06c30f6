using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Visualization;
using System.Drawing;
using System.Text;
using System.Resources;
using System.Reflection;

namespace VisualizationEditor
{
    /// <summary>
    /// Dieses Tool dient dem verschieben von Visualisierungselementen
    /// 
    /// </summary>
    public class ItemMoverEditor : BaseAction
    {

        /// <summary>
        /// spracheinträge
        /// </summary>
        private ResourceManager _rm;

        /// <summary>
        /// das Visualisierungselement unter der Maus (über dem die Maus steht)
        /// </summary>
        private BaseVisualizationElement _MouseOverElement;

        /// <summary>
        /// Enthält alle selektierten Visualisierungselemente
        /// </summary>
        private List<BaseVisualizationElement> _SelectedItems;

        /// <summary>
        /// Punkt der gesetzt wird, wenn mit dem bewegen eines VisualizationElement begonnen wird
        /// Wird für die Bewegung genutzt
        /// </summary>
        private Point _StartMove;

        /// <summary>
        /// Dieses Rechteck wird verwendet um zu erkennen welche Visualizationelemente in diesem Rechteck liegen,
        /// nachdem man das Auswahlrechteck geöffnet hat
        /// </summary>
        private Rectangle _SelectionRectangle;

        /// <summary>
        /// Fülbrush für selektierte Elemente
        /// </summary>
        private Brush _SelectionFill;

        /// <summary>
        /// Rahmenpen für selektierte Elemente
        /// </summary>
        private Pen _SelectionBorder;

        /// <summary>
        /// Rahmenpen für Auswahlrechteck
        /// </summary>
        private Pen _SelectionRectanglePen;

        /// <summary>
        /// Das Menu, welches angezeigt wird, bei einem Rechtsklick auf ein VisualizationElement
        /// </summary>
        private ContextMenuStrip _Menu;

        /// <summary>
        /// Der Menüeintrag im Menu, für das löschen von Elementen
        /// </summary>
        private ToolStripMenuItem _DeleteMenuItem;

        /// <summary>
        /// Dieser Eintrag wird nur im Menu angezeigt, wenn es sich um ein vom Typ Valve, PumpValueDataHandler, LevelMeterBottle, SingelEventBoxData oder SensorData handelt
        /// Ermöglicht es der ID dieser Elemente anzupassen
        /// </summary>
        private ToolStripMenuItem _IDMenu;

        /// <summary>
        /// Alle Drehungsmenupunkte ist in diesem Menüsubmenüpunkt verschachtelt
        /// </summary>
        private ToolStripMenuItem _IDRotationMenu;

        /// <summary>
        /// In der Textbox muss die ID dieses Elements eingetragen werden
        /// </summary>
        private ToolStripTextBox _IDMenuItem;

        /// <summary>
        /// setzt zb im Falle von CustomElement das Farbrad
        /// </summary>
        private ToolStripMenuItem _ColorizableMenutItem;

        /// <summary>
        /// Das Menüelement zum umkehren eines Icons
        /// </summary>
        private ToolStripMenuItem _ReverseableMenuItem;

        /// <summary>
        /// Das MEnüelemnt zum anpassen der Skalierung
        /// </summary>
        private ToolStripMenuItem _ScalingMenuItem;

        /// <summary>
        /// Klasse wird im Editor ausgewählt, wenn der Nutzer das Werkzeug zum bewegen/marker rechte maus ausgewählt hat
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="c"></param>
        public ItemMoverEditor(ref List<BaseVisualizationElement> Data, UserControl c)
            : base(ref Data, c)
        {
            // Menu captions are read from the assembly's localized string resources.
            _rm = new ResourceManager("VisualizationEditor.LocalStrings.Strings", Assembly.GetExecutingAssembly());

            //Das Vis.Elem. unter der Maus
            _MouseOverElement = null;
            //Die von der Form oder dem RM hinzugefügten Vis. Element (selektiert - Auswahlrechteck)
            _SelectedItems = new List<BaseVisualizationElement>();
            //Punkt zum verschieben von Visualisierungselementen / damit man nicht immer from zero in der map startet
            _StartMove = Point.Empty;


            // Rectangle.Empty means no selection drag is in progress; the mouse handlers test
            // against it.
            _SelectionRectangle = Rectangle.Empty;
            // An alpha of 50 keeps the highlighted element visible beneath the fill.
            _SelectionFill = (new SolidBrush(Color.FromArgb(50, Color.SkyBlue)));
            _SelectionBorder = new Pen(Color.FromArgb(255, Color.LightBlue));
            _SelectionRectanglePen = new Pen(Color.Black);
            _SelectionRectanglePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            //Menu erzeugen
            _Menu = new ContextMenuStrip();
            _DeleteMenuItem = new ToolStripMenuItem(_rm.GetString("ItemMoverContextMenuDelete"));
           
            _DeleteMenuItem.Click += _DeleteMenuItem_Click;

            _ScalingMenuItem = new ToolStripMenuItem(_rm.GetString("Scaling"));
            _ScalingMenuItem.Click += OnSclingClicked;

            _ColorizableMenutItem = new ToolStripMenuItem(_rm.GetString("ItemMoverContextMenuColor"));
            _ColorizableMenutItem.Click += _ColorizableMenutItem_Click;

            _ReverseableMenuItem = new ToolStripMenuItem(_rm.GetString("ItemMoverContextMenuReverse"));
            _ReverseableMenuItem.Click += _ReverseableMenuItem_Click;

            // The ID entry is built once and then added to or removed from the menu on each
            // right-click, depending on the element under the pointer.
            _IDMenu = new ToolStripMenuItem(_rm.GetString("ItemMoverContextMenuID"), global::VisualizationEditor.Properties.Resources.ID);

            _IDRotationMenu = new ToolStripMenuItem("Rotation");


            _IDMenuItem = new ToolStripTextBox();
            // TextChanged fires on every keystroke, so each valid keystroke writes the ID to the
            // element at once.
            _IDMenuItem.TextBox.TextChanged += TextBox_TextChanged;

            _IDMenu.DropDownItems.Add(_IDMenuItem);
            // The menu starts with Delete and ID. OnMouseDown appends or removes the other entries
            // per element, so their order depends on which elements were right-clicked before.
            _Menu.Items.Add(_DeleteMenuItem);
            _Menu.Items.Add(_IDMenu);
        }


        /// <summary>
        /// öffnet das Scaling Dialog wenn der Nutzer auf skaling klickt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSclingClicked(object sender, EventArgs e)
        {
            // This entry is only added to the menu for Scalable elements, so the cast matches the
            // element the menu was opened for.
            ScalingOverlayDialog dialog = new ScalingOverlayDialog(_MouseOverElement as Scalable, _ConnectedControl);

            dialog.ShowDialog(_ConnectedControl);
        }

        /// <summary>
        /// ein Klick auf umkehren im Kontextmenü eines Visualisierungselements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ReverseableMenuItem_Click(object sender, EventArgs e)
        {
            // This entry is only shown for EventValve. Any exception here is swallowed, and the
            // state stays as it was.
            try
            {
                (_MouseOverElement as EventValve).ReverseState = !(_MouseOverElement as EventValve).ReverseState;
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// ein Klick auf Farbe im Kontextmenü eines Visualisierungselements öffnet das Farbdialog fenster
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ColorizableMenutItem_Click(object sender, EventArgs e)
        {
            // The element under the pointer is passed in directly; the entry is only offered when
            // it is a ColorOverlay.
            ColorOverlayDialog dialog = new ColorOverlayDialog(_MouseOverElement, _ConnectedControl);

            dialog.ShowDialog(_ConnectedControl);
        }

        /// <summary>
        /// wenn im Kontextmenü eines Visualisierungselements gelöscht ausgewählt wird
        /// lösche zuerst die andockungen und anschließend das Visualisierungselement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _DeleteMenuItem_Click(object sender, EventArgs e)
        {

            // Pipes docked to a station are removed before the station itself, so no remaining
            // pipe refers to a deleted element.
            if (_MouseOverElement != null)
            {
                if (_MouseOverElement is DockablePipeStation)
                {
                    DockablePipeStation sta = _MouseOverElement as DockablePipeStation;
                    if (sta.PipeDockingStations != null)
                    {
                        for (int i = 0; i < sta.PipeDockingStations.Length; i++)
                        {
                            // A null OuterPipe means no pipe is docked at that station.
                            if (sta.PipeDockingStations[i].OuterPipe != null)
                            {
                                DeletePipe(sta.PipeDockingStations[i].OuterPipe);

                            }

                        }
                    }
                }


                // Removing an element that is not in the list does nothing, so a later Remove of
                // the same pipe is harmless.
                _VisualData.Remove(_MouseOverElement);

                // For a pipe, its docking stations at both ends are freed so the stations it was
                // attached to show no pipe.
                if (_MouseOverElement is Pipe)
                {
                    DeletePipe(_MouseOverElement as Pipe);
                }
                _MouseOverElement = null;
                Invalidate();

            }
        }

        /// <summary>
        /// löse die Andockungen der übergebenen Pipe und entferne anschließend die Pipe
        /// </summary>
        /// <param name="p"></param>
        private void DeletePipe(Pipe p)
        {

            // Either end may be undocked (null); only docked ends are cleared.
            if (p.DockStationA != null)
            {
                p.DockStationA.OuterPipe = null;

            }
            if (p.DockStationB != null)
            {
                p.DockStationB.OuterPipe = null;

            }
            _VisualData.Remove(p);
        }
       

        /// <summary>
        /// ist EVENT ausgelöst wurde (Ereignis: Drehung für VisElem. gewählt)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRotationChanged(object sender, EventArgs e)
        {
            // Tag holds the float rotation set while the menu was being built. Items without a
            // float tag, or an element that is not Rotateable, are ignored.
            if (sender is ToolStripItem && (sender as ToolStripItem).Tag is float && _MouseOverElement is Rotateable)
            {
                (_MouseOverElement as Rotateable).Ratation = (float)(sender as ToolStripItem).Tag;

            }
        }

        /// <summary>
        /// wenn sich der neue ID Wert im Kontextmenü geändert hat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Parse throws on empty text, non-digits and values beyond Int32, so all of these
                // take the restore path below.
                int i = System.Int32.Parse(_IDMenuItem.TextBox.Text);
                // Values outside 0..999 are routed into the same restore path as unparsable text.
                // For example, typing a 0 after "100" gives 1000, and the box reverts to the
                // element's current ID.
                if (i < 0 || i > 999) throw new Exception();
                // The ID is written to whichever ID property the element type carries. Other types
                // are left unchanged.
                if (_MouseOverElement is PumpValueDataHandler)
                {
                    (_MouseOverElement as PumpValueDataHandler).PumpID = i;
                }
                else if (_MouseOverElement is Valve)
                {
                    (_MouseOverElement as Valve).ValveID = i;
                }
                else if (_MouseOverElement is LevelMeterBottle)
                {
                    (_MouseOverElement as LevelMeterBottle).BottleID = i;
                }
                else if (_MouseOverElement is SingelEventBoxData)
                {
                    (_MouseOverElement as SingelEventBoxData).EventID = i;
                }
                else if (_MouseOverElement is SensorData)
                {
                    (_MouseOverElement as SensorData).SensorID = i;
                }





            }
            catch (Exception)
            {

                // Setting Text here raises TextChanged again, which parses the restored ID.
                // Clearing the box therefore puts the current ID straight back.
                if (_MouseOverElement is PumpValueDataHandler)
                {
                    _IDMenuItem.TextBox.Text = (_MouseOverElement as PumpValueDataHandler).PumpID.ToString();

                }
                else if (_MouseOverElement is Valve)
                {
                    _IDMenuItem.TextBox.Text = (_MouseOverElement as Valve).ValveID.ToString();

                }
                else if (_MouseOverElement is LevelMeterBottle)
                {
                    _IDMenuItem.TextBox.Text = (_MouseOverElement as LevelMeterBottle).BottleID.ToString();

                }
                else if (_MouseOverElement is SingelEventBoxData)
                {
                    _IDMenuItem.TextBox.Text = (_MouseOverElement as SingelEventBoxData).EventID.ToString();

                }
                else if (_MouseOverElement is SensorData)
                {
                    _IDMenuItem.TextBox.Text = (_MouseOverElement as SensorData).SensorID.ToString();

                }

            }
            // Invalidate so the changed ID is drawn.
            Invalidate();
        }

        /// <summary>
        /// Zuständig fürs zeichnen der selektierten
        /// Visualisierungselement (VE) (um die VE zeichne ich ein Rechteck und entsprechend ein Radius 
        /// -  TYP Pipe keine Rechtecke, 
        /// 
        /// Auch das Auswahlrechteck wird hier gezeichnet
        /// </summary>
        /// <param name="g"></param>
        public override void DrawAction(System.Drawing.Graphics g)
        {
            // The base drawing goes first, so the highlights are painted on top of it.
            base.DrawAction(g);

            // The smoothing mode is saved because the selection frame changes it; it is restored
            // at the end so later drawing is not affected.
            System.Drawing.Drawing2D.SmoothingMode backupMode = g.SmoothingMode;


            //Visualisierungselement unter der Maus
            if (_MouseOverElement != null)
            {
                //Pipe hat kein RecktangleF
                if (_MouseOverElement is Pipe)
                {
                    //Wird von der Pipe Klasse gezeichnet
                    (_MouseOverElement as Pipe).DrawWithCostumTools(g, _SelectionBorder, _SelectionFill);
                }
                else
                {
                    //Vis.EVem Fläche auftragen
                    g.FillRectangle(_SelectionFill, _MouseOverElement.Bounds);
                    //Rahmen um Vis-Elem. wird gezeichnet
                    g.DrawRectangle(_SelectionBorder, _MouseOverElement.Bounds.X, _MouseOverElement.Bounds.Y, _MouseOverElement.Bounds.Width, _MouseOverElement.Bounds.Height);
                }
            }

            //Hier werden alle selektierten Vis.Elemente gezeichnet
            for (int i = 0; i < _SelectedItems.Count; i++)
            {
                // Only non-pipe elements ever enter _SelectedItems, so Bounds is enough here.
                g.FillRectangle(_SelectionFill, _SelectedItems[i].Bounds);
                g.DrawRectangle(_SelectionBorder, _SelectedItems[i].Bounds.X, _SelectedItems[i].Bounds.Y, _SelectedItems[i].Bounds.Width, _SelectedItems[i].Bounds.Height);
            }

            //Wird das Auswahlrechteck gezeichnet? _SelectionRectangle!=empty -> auswahrechteck

            Rectangle rc;
            if (_SelectionRectangle != Rectangle.Empty)
            {
                // The rectangle is normalized because dragging up or left leaves a negative width
                // or height.
                rc = NormalizeRect(_SelectionRectangle);

                // HighSpeed gives a crisp, unsmoothed dotted frame.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

                g.DrawRectangle(_SelectionRectanglePen, rc);

            }


            g.SmoothingMode = backupMode;
        }

        /// <summary>
        /// Rechteck wird "gradegezogen" wenn <0 foglich wird das andere Eck das obere linke Eck, wenn == 0 leeres Rechteck
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        private Rectangle NormalizeRect(Rectangle r)
        {
            // Moves the origin to the top-left corner and makes the size positive. For example,
            // (100, 80, -30, -20) becomes (70, 60, 30, 20). A zero size stays zero.
            return new Rectangle(r.Width < 0 ? r.Left + r.Width : r.Left,
                                        r.Height < 0 ? r.Top + r.Height : r.Top,
                                        r.Width < 0 ? -r.Width : r.Width,
                                        r.Height < 0 ? -r.Height : r.Height);
        }

        /// <summary>
        /// wenn Mausetaste gedürck
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseDown(object sender, MouseEventArgs e, MouseEventArgs Original)
        {
            // A left press on an element starts a move from this point. A left press on empty
            // space starts a zero-size selection rectangle at this point.
            base.OnMouseDown(sender, e, Original);

            //linke Taste war gedrückt
            if (e.Button == MouseButtons.Left)
            {
                //wenn die Maus über einem Visualisierungselement ist, starte den Bewegungsmodus
                if (_MouseOverElement != null)
                {
                    _StartMove = e.Location;
                }
                else
                {
                    //sonst starte den Auswahlmodus, da die Maus nicht über einem Vis.Elem. ist
                    _SelectionRectangle = new Rectangle(e.Location, new Size(0, 0));
                }

            }
            else if (e.Button == MouseButtons.Right)
            {
                // The press must still lie inside the element's bounds (edges included) or on the
                // pipe. Hit tests use e, while the menu is placed using Original's location on the
                // control.
                if (_MouseOverElement != null)
                {
                    //vir er Rechtsklick Menu. vorbereitungen starten
                    if ((e.X >= _MouseOverElement.Bounds.X && e.X <= _MouseOverElement.Bounds.Right && e.Y >= _MouseOverElement.Bounds.Y && e.Y <= _MouseOverElement.Bounds.Bottom) ||
                        (_MouseOverElement is Pipe && (_MouseOverElement as Pipe).PointInPipe(new PointF(e.X, e.Y))))
                    {

                        //hat das Vis. Elem. unter dem Maus eine ID -> wenn->IDMenuItem einblenden
                        if (_MouseOverElement is Valve ||
                            _MouseOverElement is PumpValueDataHandler ||
                            _MouseOverElement is LevelMeterBottle ||
                            _MouseOverElement is SingelEventBoxData ||
                            _MouseOverElement is SensorData)
                        {
                            // Each entry is added only if it is missing, so repeated right-clicks
                            // never duplicate it, and it is removed for element types that don't
                            // support it.
                            if (!_Menu.Items.Contains(_IDMenu))
                            {
                                _Menu.Items.Add(_IDMenu);
                            }

                            // The text box is filled before the menu opens. This raises
                            // TextChanged, which writes the same ID back.
                            if (_MouseOverElement is Valve)
                            {
                                _IDMenuItem.TextBox.Text = (_MouseOverElement as Valve).ValveID.ToString();

                            }
                            else if (_MouseOverElement is PumpValueDataHandler)
                            {
                                _IDMenuItem.TextBox.Text = (_MouseOverElement as PumpValueDataHandler).PumpID.ToString();

                            }
                            else if (_MouseOverElement is LevelMeterBottle)
                            {
                                _IDMenuItem.TextBox.Text = (_MouseOverElement as LevelMeterBottle).BottleID.ToString();

                            }
                            else if (_MouseOverElement is SingelEventBoxData)
                            {
                                _IDMenuItem.TextBox.Text = (_MouseOverElement as SingelEventBoxData).EventID.ToString();

                            }
                            else if (_MouseOverElement is SensorData)
                            {
                                _IDMenuItem.TextBox.Text = (_MouseOverElement as SensorData).SensorID.ToString();

                            }


                        }
                        else
                        {
                            if (_Menu.Items.Contains(_IDMenu))
                            {
                                _Menu.Items.Remove(_IDMenu);
                            }
                        }


                        //Ist elem. colorizeable -> wenn -> ColorMenuItem einblenden
                        if (_MouseOverElement is ColorOverlay)
                        {

                            if (!_Menu.Items.Contains(_ColorizableMenutItem))
                            {
                                _Menu.Items.Add(_ColorizableMenutItem);
                            }
                        }
                        else
                        {
                            if (_Menu.Items.Contains(_ColorizableMenutItem))
                            {
                                _Menu.Items.Remove(_ColorizableMenutItem);
                            }
                        }



                        //IST Elem. drehbar -> wenn->Drehmenu
                        if (_MouseOverElement is Rotateable)
                        {


                            if (!_Menu.Items.Contains(_IDRotationMenu))
                            {
                                _Menu.Items.Add(_IDRotationMenu);
                            }
                            // The submenu is rebuilt on every opening, because each element has
                            // its own list of available rotations.
                            _IDRotationMenu.DropDownItems.Clear();


                            foreach (float photo in (_MouseOverElement as Rotateable).AvailableRotations)
                            {
                                // Each label shows the rotation followed by a degree sign.
                                float rot = photo;

                                ToolStripItem item = _IDRotationMenu.DropDownItems.Add(rot.ToString() + "°");




                                // Only an exact float match with the current rotation gets a check
                                // mark.
                                if (rot == (_MouseOverElement as Rotateable).Ratation)
                                {
                                    (item as ToolStripMenuItem).Checked = true;
                                }
                                // OnRotationChanged reads this float Tag to set the rotation.
                                item.Tag = rot;
                                item.Click += OnRotationChanged;
                            }

                        }
                        else
                        {
                            if (_Menu.Items.Contains(_IDRotationMenu))
                            {
                                _Menu.Items.Remove(_IDRotationMenu);
                            }
                        }
                        //IST Elem. drehbar -> wenn->Drehmenu ENDE

                        //Ist das Element skalierbar wenn Ja Menu Item einblenden
                        if (_MouseOverElement is Scalable)
                        {
                            if (!_Menu.Items.Contains(_ScalingMenuItem))
                            {
                                _Menu.Items.Add(_ScalingMenuItem);
                            }
                        }
                        else
                        {
                            if (_Menu.Items.Contains(_ScalingMenuItem))
                            {
                                _Menu.Items.Remove(_ScalingMenuItem);
                            }
                        }
                        //Ist das Element skalierbar wenn Ja Menu Item einblenden ENDE


                        //ISt das Element double state fähig wenn ja Reversemenüeintrag einblenden
                        if (_MouseOverElement is EventValve)
                        {
                            if (!_Menu.Items.Contains(_ReverseableMenuItem))
                            {
                                _Menu.Items.Add(_ReverseableMenuItem);
                            }
                            // The check mark mirrors the current reversed state each time the menu
                            // opens.
                            _ReverseableMenuItem.Checked = (_MouseOverElement as EventValve).ReverseState;
                        }
                        else
                        {
                            if (_Menu.Items.Contains(_ReverseableMenuItem))
                            {
                                _Menu.Items.Remove(_ReverseableMenuItem);
                            }
                        }
                        //ISt das Element double state fähig wenn ja Reversemenüeintrag einblenden ENDE


                      //Zeige das Kontextmenü für das Visualisierungselement
                        _Menu.Show(_ConnectedControl, Original.Location);
                    }
                }

            }

        }

        /// <summary>
        /// wenn Taste wieder losgelassen wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseUp(object sender, MouseEventArgs e, MouseEventArgs Original)
        {
            // A finished move ends here and keeps the selection, so the same group can be dragged
            // again.
            base.OnMouseUp(sender, e, Original);
            //beende den Bewegungsmodus oder beende den Auswahlmodus
            if (_StartMove != Point.Empty)
            {
                _StartMove = Point.Empty;
                return;
            }
            // A drag that never grew (both sides zero) counts as a click on empty space and clears
            // the selection. Otherwise the selection made while dragging is kept.
            if (_SelectionRectangle != Rectangle.Empty)
            {

                //wenn das Auswahlrechteck keine Fläche hat selektiere nun doch kein Visualisierungselement
                if (_SelectionRectangle.Size == Size.Empty)
                {
                    _SelectedItems.Clear();

                }
                //beende das Auswahlrechteck

                _SelectionRectangle = Rectangle.Empty;
                //fertisch
                return;
            }

            //wenn beides nicht true setze auch die selekten Visualisierungselement auf emty, da man vermutlich eine neue Auswahl treffen möchte
            _SelectedItems.Clear();

        }

        /// <summary>
        /// wenn die Maus bewegt wurde
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseMove(object sender, MouseEventArgs e, MouseEventArgs Original)
        {
            // The hover search runs only while no move is active, so the dragged element stays
            // fixed even if the pointer outruns it.
            base.OnMouseMove(sender, e, Original);

            //wenn der Bewegungsmodus nicht aktiv ist
            if (_StartMove == Point.Empty)
            {
                //suche das Visualisierungselement unter der Maus 

                _MouseOverElement = null;
                // The first match in _VisualData order wins when elements overlap. The bounds test
                // includes the right and bottom edges.
                foreach (BaseVisualizationElement bve in _VisualData)
                {
                    //suche das VE unter der Maus PIPE extra da nicht rechteckig
                    if (!(bve is Pipe))
                    {

                        if (e.Location.X >= bve.Bounds.Left &&
                            e.Location.X <= bve.Bounds.Right &&
                            e.Location.Y >= bve.Bounds.Top &&
                            e.Location.Y <= bve.Bounds.Bottom)
                        {
                            _MouseOverElement = bve;
                            break;
                        }
                    }
                    //suche nach der Pipe unter der Mause- im "sichtbaren" (roten) Teil?
                    if (bve is Pipe)
                    {
                        //liegt die Maus in der Pipe


                        if ((bve as Pipe).PointInPipe(new PointF(e.X, e.Y)))
                        {

                            _MouseOverElement = bve;
                            break;
                        }




                    }


                }
                //wird das Auswahlrechteck vergrößert 
                if (_SelectionRectangle != Rectangle.Empty)
                {
                    // The anchor stays at the press point and the size follows the pointer, so it
                    // can turn negative. GetIntersectionItems normalizes it.
                    _SelectionRectangle = new Rectangle(_SelectionRectangle.Location.X, _SelectionRectangle.Location.Y, e.X - _SelectionRectangle.Location.X, e.Y - _SelectionRectangle.Location.Y);
                    //welche Visuliisierungselemnete liegen im Auswahlrechteck
                    GetIntersectionItems();
                }

            }

            //wenn es ein Vis. Elem. unter der maus gibt
            if (_MouseOverElement != null)
            {
                // SizeAll signals that the element under the pointer can be dragged.
                _ConnectedControl.Cursor = Cursors.SizeAll;
            }
            else
            {
             //ist kein Visualisierungselement unter der Maus
                _ConnectedControl.Cursor = Cursors.Arrow;
            }//ENDE wenn es ein Vis. Elem. unter der maus gibt 

            //Bewegungsmodus aktiv?
            if (_StartMove != Point.Empty)
            {
                //ist ein Vis.Elem unter der Maus und der Bew.Modus an
                if (_MouseOverElement != null)
                {
                    //bewege das Vis. elem unter der Maus 
                    MoveElement(_MouseOverElement, e.Location.X - _StartMove.X, e.Location.Y - _StartMove.Y);
                   //bewege alle anderen selektierten Visualisierungselemente
                    for (int i = 0; i < _SelectedItems.Count; i++)
                    {
                        // The hovered element is skipped when it is also selected, so it is not
                        // moved twice.
                        if (_SelectedItems[i] != _MouseOverElement)
                        {
                            MoveElement(_SelectedItems[i], e.Location.X - _StartMove.X, e.Location.Y - _StartMove.Y);

                        }


                    }
                    //setzte den , entsprechend neue auf die  erste Bewegungsposition
                    _StartMove = e.Location;
                }
                //forder in der Visualisierung zum Neuzeichnen auf
                _ConnectedControl.Invalidate();
            }
            else
            {
               //forder in der Visualisierung zum Neuzeichnen auf
                _ConnectedControl.Invalidate();
            }

        }

      /// <summary>
      /// wenn das Auswahlrechteck geändert wird bzw nach dessen letzter Änderung
      /// wird festgestellt, welche Visualisierungslemente innerhalb des Auswahlrechtecks liegen und diese als selektiert markiert
      /// </summary>
        private void GetIntersectionItems()
        {

            //selektiere alle Visulaisierungselement welche im erfasst sind universell korreskt ordnen
            Rectangle rc = NormalizeRect(_SelectionRectangle);
            // The selection is rebuilt from scratch on every move, so shrinking the rectangle
            // deselects elements again.
            _SelectedItems.Clear();
            foreach (BaseVisualizationElement bve in _VisualData)
            {
                // Pipes are never selected by the rectangle; they follow the stations they are
                // docked to.
                if (!(bve is Pipe))
                {
                    // Any overlap selects an element; it does not have to lie fully inside the
                    // rectangle.
                    if (bve.Bounds.IntersectsWith(new RectangleF(rc.X, rc.Y, rc.Width, rc.Height)))
                    {
                        _SelectedItems.Add(bve);
                    }
                }




            }

        }

        /// <summary>
        /// Bewegt das übergebene Visualisierungselement und seine AndockEinrichtungen
        /// </summary>
        /// <param name="bve"></param>
        /// <param name="fDX"></param>
        /// <param name="fDY"></param>
        private void MoveElement(BaseVisualizationElement bve, float fDX, float fDY)
        {
            bool bDid;
            List<Pipe> lPipes = new List<Pipe>();
            // The location is shifted first, because the pipe ends below are computed from the new
            // location.
            bve.Location = new PointF(bve.Location.X + fDX, bve.Location.Y + fDY);
            if (bve is DockablePipeStation)
            {
                PipeDockingStation[] psd = (bve as DockablePipeStation).PipeDockingStations;
                if (psd != null)
                {
                    for (int i = 0; i < psd.Length; i++)
                    {
                        bDid = false;
                        if (psd[i].OuterPipe != null)
                        {
                            if (psd[i].OuterPipe.DockStationA != null)
                            {
                                // A pipe whose both ends dock to this same element is translated
                                // as a whole. lPipes ensures it moves only once, even though it
                                // appears at two of the element's stations.
                                if (psd[i].OuterPipe.DockStationA.PipeStation == (bve as DockablePipeStation))
                                {
                                    if (psd[i].OuterPipe.DockStationB != null)
                                    {
                                        if (psd[i].OuterPipe.DockStationB.PipeStation == (bve as DockablePipeStation))
                                        {
                                            if (!lPipes.Contains(psd[i].OuterPipe))
                                            {
                                                lPipes.Add(psd[i].OuterPipe);
                                                psd[i].OuterPipe.Move(fDX, fDY);
                                                bDid = true;

                                            }
                                        }

                                    }

                                }

                            }

                        }

                        // Otherwise only the pipe end at this station follows. Its absolute
                        // position is the element location plus the station offset; for example,
                        // element (100,50) plus station (20,0) puts the pipe end at (120,50).
                        if (!bDid && psd[i].OuterPipe != null)
                        {
                            psd[i].OuterPipe.UpdateLastFirstPipePoint(new PointF(bve.Location.X + psd[i].Location.X, bve.Location.Y + psd[i].Location.Y));
                        }



                    }
                }
            }
        }


        /// <summary>
        /// ist gerufen wenn das Werkzeug beendet ist - maus Curek standart
        /// </summary>
        public override void EndAction()
        {
            // The tool is being left, so the move cursor is reset to the arrow.
            base.EndAction();
            _ConnectedControl.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Enables the user to move items diretly with the keyboard
        /// 
        /// Wenn der Nutzer einen der Cursortasten drückt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Moves happen on key release, one unit per release. The hovered element and all
            // selected elements are moved, and the hovered one only once.
            base.OnKeyUp(sender, e);
            switch (e.KeyCode)
            {
               //bewegt selektierte Visualisierungselement mit dem Kompass
                case Keys.Left:
                    {
                        if (_MouseOverElement != null)
                        {
                            MoveElement(_MouseOverElement, -1, 0);
                        }
                        for (int i = 0; i < _SelectedItems.Count; i++)
                        {
                            if (_SelectedItems[i] != _MouseOverElement)
                            {
                                MoveElement(_SelectedItems[i], -1, 0);
                            }
                        }
                        break;
                    }
                case Keys.Right:
                    {
                        if (_MouseOverElement != null)
                        {
                            MoveElement(_MouseOverElement, 1, 0);
                        }
                        for (int i = 0; i < _SelectedItems.Count; i++)
                        {
                            if (_SelectedItems[i] != _MouseOverElement)
                            {
                                MoveElement(_SelectedItems[i], 1, 0);
                            }
                        }
                        break;
                    }
                case Keys.Up:
                    {
                        if (_MouseOverElement != null)
                        {
                            MoveElement(_MouseOverElement, 0, -1);
                        }
                        for (int i = 0; i < _SelectedItems.Count; i++)
                        {
                            if (_SelectedItems[i] != _MouseOverElement)
                            {
                                MoveElement(_SelectedItems[i], 0, -1);
                            }
                        }
                        break;
                    }
                case Keys.Down:
                    {
                        if (_MouseOverElement != null)
                        {
                            MoveElement(_MouseOverElement, 0, 1);
                        }
                        for (int i = 0; i < _SelectedItems.Count; i++)
                        {
                            if (_SelectedItems[i] != _MouseOverElement)
                            {
                                MoveElement(_SelectedItems[i], 0, 1);
                            }
                        }
                        break;
                    }
            //wenn man mit der Entferntaste selektierte Elemente löschen will
                case Keys.Delete:
                    {
                        // Only selected elements are removed. The hovered element is dropped as
                        // the hover target so no menu action or move refers to a removed element.
                        for (int i = 0; i < _SelectedItems.Count; i++)
                        {
                            if (_SelectedItems[i] is DockablePipeStation && (_SelectedItems[i] as DockablePipeStation).PipeDockingStations != null)
                            {
                                foreach (PipeDockingStation pds in (_SelectedItems[i] as DockablePipeStation).PipeDockingStations)
                                {
                                    if (pds.OuterPipe != null)
                                    {
                                        DeletePipe(pds.OuterPipe);
                                    }
                                }
                            }
                            _VisualData.Remove(_SelectedItems[i]);
                        }
                        _SelectedItems.Clear();
                        _MouseOverElement = null;
                        break;
                    }
            }
            // The control is redrawn after every key release, including keys not handled here.
            _ConnectedControl.Invalidate();
        }

        /// <summary>
        /// wenn man eine Taste drückt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Nothing beyond the base behaviour happens on key press; movement is done in OnKeyUp.
            base.OnKeyDown(sender, e);
        }


    }
}
