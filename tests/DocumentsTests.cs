using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.Infrastructure.Interface.Workspaces;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.DocumentModule;
using Solvovo.Foundations.Modules.DocumentModule.Services;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.UI.Forms;
using Xunit;
using CommandNames = Solvovo.Foundations.Modules.DocumentModule.Constants.CommandNames;
using ContextService = Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services.ContextService;
using DiagramControl = Syncfusion.Windows.Forms.Diagram.Controls.Diagram;
using NameValidationService = Solvovo.Foundations.Modules.NameValidationServiceModule.Interface.NameValidationService;

using static Solvovo.Foundations.Tests.Ui;

namespace Solvovo.Foundations.Tests
{
    /// <summary>
    /// The document module as the shell runs it: its controller in the root WorkItem with the
    /// context and name services, the tabbed document workspace and the menu sites.
    /// </summary>
    public class DocumentsTests
    {
        private WorkItem _root;
        private ContextService _context;
        private TabbedMDIWorkspace _workspace;
        private Form _shell;
        private readonly List<object> _diagrams = new List<object>();

        [EventSubscription(EventTopicNames.ActiveDiagramChanged)]
        public void OnActiveDiagram(object sender, EventArgs<DiagramControl> e) { _diagrams.Add(e.Data); }

        /// <summary>
        /// Runs the body against a started document module with an open application.
        /// </summary>
        private void WithModule(Action body)
        {
            OnUiThread(() =>
            {
                _root = new WorkItem();
                _shell = new Form();
                _root.Items.Add(this);
                StartDocumentModule(_shell, _root, _context = new ContextService(), out _workspace);
                _context.ApplicationExists = true;
                _shell.Show();
                try { body(); }
                finally { _shell.Dispose(); }
            });
        }

        private void Execute(string command)
        {
            _root.Commands[command].Execute();
        }

        private T Document<T>()
        {
            return _workspace.SmartParts.OfType<T>().Single();
        }

        private static T PresenterOf<T>(Control document)
        {
            return (T)document.GetType().GetField("_presenter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(document);
        }

        private static void Connect(Model model, Node from, Node to)
        {
            LineConnector line = new LineConnector(from.PinPoint, to.PinPoint);
            from.CentralPort.TryConnect(line.TailEndPoint);
            to.CentralPort.TryConnect(line.HeadEndPoint);
            model.AppendChild(line);
        }

        /// <summary>
        /// New Thing View opens its view in one tab; asking for the same view again activates that
        /// tab; New Thing puts a Thing on it; the active diagram is published for the panes, also
        /// when a tab is activated after the focus was in a docked pane.
        /// </summary>
        [Fact]
        public void ThingViewOpensOnceAndNewThingsLandOnIt()
        {
            WithModule(() =>
            {
                Execute(CommandNames.CreateNewThingView);
                ThingDocument view = Document<ThingDocument>();
                Assert.Same(_context.ThingViewList.Single(), view.ThingDocumentContainer);
                _root.EventTopics[EventTopicNames.CreateThingDocument].Fire(this, new EventArgs<ThingDocumentContainer>(view.ThingDocumentContainer), null, PublicationScope.Global);
                Assert.Single(_workspace.SmartParts);
                Assert.Contains(view.Diagram, _diagrams);

                Execute(CommandNames.CreateNewThing);
                Execute(CommandNames.CreateNewThing);
                List<ThingSymbol> symbols = view.Diagram.Model.Nodes.OfType<ThingSymbol>().ToList();
                Assert.Equal(_context.ThingList.Select(t => t.Name), symbols.Select(s => s.LabelText));
                Assert.Equal(2, symbols.Count);
                Assert.NotEqual(symbols[0].PinPoint, symbols[1].PinPoint);

                Execute(CommandNames.CreateNewScreen);
                TextBox pane = new TextBox { Dock = DockStyle.Bottom };
                _shell.Controls.Add(pane);
                pane.Focus();
                view.FindForm().Activate();
                Document<ScreenDocument>().FindForm().Activate();
                Assert.Same(Document<ScreenDocument>().Diagram, _diagrams.Last());
            });
        }

        /// <summary>
        /// A line drawn from one Thing to another becomes a relation on both Things; deleting its
        /// connector takes the relation away from both.
        /// </summary>
        [Fact]
        public void ConnectingTwoThingsRelatesThemUntilTheConnectorIsDeleted()
        {
            WithModule(() =>
            {
                Execute(CommandNames.CreateNewThing);
                Execute(CommandNames.CreateNewThing);
                ThingDocument view = Document<ThingDocument>();
                Model model = view.Diagram.Model;
                ThingSymbol[] symbols = model.Nodes.OfType<ThingSymbol>().ToArray();
                Connect(model, symbols[0], symbols[1]);

                RelationConnector connector = model.Nodes.OfType<ConnectorBase>().Cast<RelationConnector>().Single();
                Assert.Same(symbols[0].Thing, connector.Relation.ParentThing);
                Assert.Same(symbols[1].Thing, connector.Relation.ChildThing);
                Assert.Contains(connector.Relation, symbols[1].Thing.GetAllRelatedThings());
                Assert.Contains(connector.Relation, symbols[0].Thing.GetAllRelatedThings());

                model.RemoveChild(connector);
                Assert.Empty(symbols[0].Thing.GetAllRelatedThings());
                Assert.Empty(symbols[1].Thing.GetAllRelatedThings());
            });
        }

        /// <summary>
        /// Delete on a Thing symbol removes the Thing from the application, with its relations and
        /// its symbols on every open view; the other keys pass on.
        /// </summary>
        [Fact]
        public void DeletingAThingSymbolRemovesTheThingEverywhere()
        {
            WithModule(() =>
            {
                Execute(CommandNames.CreateNewThing);
                Execute(CommandNames.CreateNewThing);
                ThingDocument first = Document<ThingDocument>();
                ThingSymbol[] symbols = first.Diagram.Model.Nodes.OfType<ThingSymbol>().ToArray();
                Connect(first.Diagram.Model, symbols[0], symbols[1]);
                Execute(CommandNames.CreateNewThingView);
                ThingDocument second = _workspace.SmartParts.OfType<ThingDocument>().Last();
                second.AddThing(symbols[0].Thing);
                second.AddThing(symbols[1].Thing);
                Assert.Single(second.Diagram.Model.Nodes.OfType<RelationConnector>());

                first.Diagram.View.SelectionList.Clear();
                first.Diagram.View.SelectionList.Add(symbols[0]);
                Assert.True(PresenterOf<ThingDocumentPresenter>(first).RemoveSelectedThings());

                Assert.Equal(new[] { symbols[1].Thing }, _context.ThingList);
                Assert.Empty(symbols[1].Thing.GetAllRelatedThings());
                foreach (ThingDocument view in new[] { first, second })
                    Assert.Equal(new Node[] { view.Diagram.Model.Nodes.OfType<ThingSymbol>().Single(s => s.Thing == symbols[1].Thing) }, view.Diagram.Model.Nodes.ToArray());
                first.Diagram.View.SelectionList.Clear();
                Assert.False(PresenterOf<ThingDocumentPresenter>(first).RemoveSelectedThings());
            });
        }

        /// <summary>
        /// A label renamed to a name the validation refuses (a keyword) stays as it was, after the
        /// naming error is shown; an accepted one renames the Thing.
        /// </summary>
        [Fact]
        public void RenamingAThingLabelGoesThroughNameValidation()
        {
            WithModule(() =>
            {
                Execute(CommandNames.CreateNewThing);
                ThingSymbol symbol = Document<ThingDocument>().Diagram.Model.Nodes.OfType<ThingSymbol>().Single();
                List<string> shown = new List<string>();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    AfMessageBox box = Application.OpenForms.OfType<AfMessageBox>().FirstOrDefault(f => f.Visible);
                    if (box == null)
                        return;
                    timer.Dispose();
                    shown.Add(box.Text);
                    box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                string before = symbol.Thing.Name;
                symbol.LabelText = "class";
                Assert.Equal(before, symbol.LabelText);
                Assert.Equal(before, symbol.Thing.Name);
                Assert.Equal(new[] { Solvovo.Foundations.UI.Constants.ErrorMessages.NamingError }, shown);
                symbol.LabelText = "Customer";
                Assert.Equal("Customer", symbol.Thing.Name);
            });
        }

        /// <summary>
        /// An action dropped on a screen joins the screen and the application; deleting its symbol
        /// removes it from both.
        /// </summary>
        [Fact]
        public void ActionPlacedOnAScreenIsRegisteredUntilDeleted()
        {
            WithModule(() =>
            {
                Execute(CommandNames.CreateNewScreen);
                ScreenDocument screen = Document<ScreenDocument>();
                Assert.Same(_context.ScreenList.Single(), screen.ScreenDocumentContainer);
                FoundationAction action = new FoundationAction { Name = "ShowOrders", Configured = true };
                ActionSymbol symbol = new ActionSymbol();
                symbol.Action = action;
                PresenterOf<ScreenDocumentPresenter>(screen).AddNewNode(symbol, screen.Diagram.Model);
                PresenterOf<ScreenDocumentPresenter>(screen).AddNewNode(symbol, screen.Diagram.Model);

                Assert.Same(symbol, screen.Diagram.Model.Nodes.Single());
                Assert.Equal("ShowOrders", symbol.LabelText);
                Assert.Same(action, _context.Actions[action.Id]);

                screen.Diagram.Model.RemoveChild(symbol);
                Assert.False(_context.Actions.ContainsKey(action.Id));
            });
        }

        /// <summary>
        /// The app flow holds screens joined by links; it keeps them in its container's XML, and a
        /// screen of the flow opens in its own tab.
        /// </summary>
        [Fact]
        public void AppFlowKeepsItsScreensAndLinksAndOpensThem()
        {
            WithModule(() =>
            {
                _root.EventTopics[EventTopicNames.CreateAppFlowDocument].Fire(this, EventArgs.Empty, null, PublicationScope.Global);
                AppFlowDocument flow = Document<AppFlowDocument>();
                AppFlowDocumentPresenter presenter = PresenterOf<AppFlowDocumentPresenter>(flow);
                presenter.AddScreen(null, new PointF(80, 80));
                presenter.AddScreen(_context.AddScreen(), new PointF(300, 80));
                ScreenSymbol[] screens = flow.Diagram.Model.Nodes.OfType<ScreenSymbol>().ToArray();
                Connect(flow.Diagram.Model, screens[0], screens[1]);

                AppFlowDocumentContainer container = _context.GetAppFlows().Values.Single();
                AppFlowDocument reopened = new AppFlowDocument(container);
                _root.Items.Add(reopened);
                reopened.LoadDocument(container.XmlDocument);
                Model loaded = reopened.Diagram.Model;
                Assert.Equal(screens.Select(s => s.LabelText), loaded.Nodes.OfType<ScreenSymbol>().Select(s => s.LabelText));
                Assert.Equal(screens[1].LabelText, ((ScreenSymbol)loaded.Nodes.OfType<LineConnector>().Single().ToNode).LabelText);

                presenter.OpenScreen(screens[1].Id);
                Assert.Same(_context.Screens[screens[1].Id], Document<ScreenDocument>().ScreenDocumentContainer);
            });
        }

        /// <summary>
        /// The domain diagram shows every Thing of the application with its relations.
        /// </summary>
        [Fact]
        public void DomainDiagramShowsAllThingsAndRelations()
        {
            WithModule(() =>
            {
                Thing order = _context.AddThing(), line = _context.AddThing();
                order.AddRelatedThing(line, "Lines", RelationType.OneToMany, false);
                _context.AddThing();
                _root.EventTopics[DocumentModuleController.CreateDomainDocumentTopic].Fire(this, new EventArgs<Domain>(_context.Domain), null, PublicationScope.Global);
                Model model = Document<DomainDocument>().Diagram.Model;
                Assert.Equal(3, model.Nodes.OfType<ThingSymbol>().Count());
                RelationConnector connector = model.Nodes.OfType<RelationConnector>().Single();
                Assert.Same(order, ((ThingSymbol)connector.FromNode).Thing);

                // Delete on a Thing symbol is kept from the diagram, which would drop its relations
                Document<DomainDocument>().Diagram.View.SelectionList.Add(connector.FromNode);
                object[] args = { new Message(), Keys.Delete };
                Assert.True((bool)typeof(DomainDocument).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Document<DomainDocument>(), args));
            });
        }

        /// <summary>
        /// Related Things within the depth make one view per Thing with relations, the root on the
        /// left and each level in a column to its right.
        /// </summary>
        [Fact]
        public void ImportedDomainGetsAThingViewPerRelatedThing()
        {
            Thing a = new Thing("A"), b = new Thing("B"), c = new Thing("C");
            a.AddRelatedThing(b, "Bs", RelationType.OneToMany, false);
            b.AddRelatedThing(c, "Cs", RelationType.OneToMany, false);
            c.AddRelatedThing(a, "As", RelationType.OneToMany, false);
            Assert.Equal(2, DocumentUtilities.BuildRelationshipTree(a, null, 2).Count);
            Assert.Equal(2, DocumentUtilities.BuildRelationshipTree(a, null, 5).Count);

            IContextService context = new ContextService();
            Domain domain = new Domain("Shop");
            domain.Things.AddRange(new[] { a, b, c });
            DocumentUtilities.CreateArbitraryLevelThingViews(domain, 1, ref context);
            Assert.Equal(new[] { "AView", "BView", "CView" }, context.ThingViewList.Select(v => v.Name).OrderBy(n => n));
        }

        /// <summary>
        /// The printer puts the diagram on one page under a header with the document's name, over a
        /// footer, inside a border; Print Preview, Print and Page Setup are told apart by command.
        /// </summary>
        [Fact]
        public void PrinterLaysTheDiagramOutOnAPage()
        {
            WithModule(() =>
            {
                Execute(CommandNames.CreateNewThing);
                Execute(CommandNames.CreateNewThing);
                ThingDocument view = Document<ThingDocument>();
                DiagramControl diagram = view.Diagram;
                DiagramPrinter.PageHeaderFooter(diagram);
                DiagramPrinter.PageBorders(diagram);
                Assert.Equal(view.ThingDocumentContainer.Name, diagram.Model.HeaderFooterData.Header.Text);

                // the page settings (as Page Setup leaves them) hold for every print
                diagram.Model.PageSettings.Margins = new Margins(50, 50, 50, 50);
                int prints = 0;
                diagram.PrintDocument.PrintPage += delegate { prints++; };
                PrintOnePage(diagram);
                Bitmap page = PrintOnePage(diagram);
                Assert.Equal(2, prints);
                Assert.Same(diagram.Model.PageSettings, diagram.PrintDocument.DefaultPageSettings);
                int inset = 50 * page.Width / diagram.PrintDocument.DefaultPageSettings.PaperSize.Width;
                // the border's left edge runs down the margin, the header's text lies above the diagram
                Assert.True(Enumerable.Range(page.Height / 3, page.Height / 3).All(y => Enumerable.Range(inset - 2, 5).Any(x => page.GetPixel(x, y).GetBrightness() < 0.6f)), inset + " " + page.Width);
                Assert.Contains(Enumerable.Range(inset + 2, page.Width - 2 * inset - 4), x => page.GetPixel(x, inset + 15).GetBrightness() < 0.5f);

                object previewed = null;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += delegate
                {
                    PrintPreviewDialog dialog = Application.OpenForms.OfType<PrintPreviewDialog>().FirstOrDefault(f => f.Visible);
                    if (dialog == null)
                        return;
                    timer.Dispose();
                    previewed = dialog.Document;
                    dialog.Close();
                };
                timer.Start();
                Execute(CommandNames.PrintPreview);
                // a fresh document each preview (Mono shows no page for one previewed before), same page settings
                Assert.NotSame(diagram.PrintDocument, previewed);
                Assert.Same(diagram.Model.PageSettings, ((PrintDocument)previewed).DefaultPageSettings);
            });
        }

        private static Bitmap PrintOnePage(DiagramControl diagram)
        {
            PreviewPrintController preview = new PreviewPrintController();
            diagram.PrintDocument.PrintController = preview;
            diagram.PrintDocument.Print();
            PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
            Assert.Single(pages);
            Bitmap page = new Bitmap(pages[0].Image.Width, pages[0].Image.Height);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                g.DrawImage(pages[0].Image, 0, 0, page.Width, page.Height);
            }
            return page;
        }
    }
}
