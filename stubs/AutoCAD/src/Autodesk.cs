// Stand-in for the CAD program's .NET API: only the Autodesk.AutoCAD.* members that the suite
// calls, bound to the host's in-memory drawing and command line (namespace CadHost).
using System;
using System.Collections.Generic;
using CadHost;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>Marks a method as a command of the host.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandMethodAttribute : System.Attribute
    {
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; }
    }

    /// <summary>Add-on module: the host calls Initialize when it loads it.</summary>
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Id of an object of the drawing.</summary>
    public struct ObjectId
    {
        public ObjectId(Entity entity)
        {
            Entity = entity;
        }

        /// <summary>The host's entity, for the CAD binding.</summary>
        public Entity Entity { get; }
    }

    public class DBObject
    {
        internal DBObject(Entity entity)
        {
            ObjectId = new ObjectId(entity);
        }

        public ObjectId ObjectId { get; }
    }

    public class ObjectEventArgs : EventArgs
    {
        internal ObjectEventArgs(Entity entity)
        {
            DBObject = new DBObject(entity);
        }

        public DBObject DBObject { get; }
    }

    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

    /// <summary>Database of a document: the host's in-memory drawing.</summary>
    public class Database
    {
        internal Database(Drawing drawing)
        {
            Drawing = drawing;
            drawing.Appended += e => ObjectAppended?.Invoke(this, new ObjectEventArgs(e));
            drawing.Modified += e => ObjectModified?.Invoke(this, new ObjectEventArgs(e));
        }

        public Drawing Drawing { get; }

        public event ObjectEventHandler ObjectAppended;
        public event ObjectEventHandler ObjectModified;
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        public void WriteMessage(string message, params object[] parameter)
        {
            Host.Commands.Write(parameter.Length > 0 ? string.Format(message, parameter) : message);
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;

    public class Document
    {
        internal Document(Drawing drawing)
        {
            Database = new Database(drawing);
        }

        public Database Database { get; }
        public Editor Editor { get; } = new Editor();
        public string Name { get { return Database.Drawing.FileName; } }

        /// <summary>Name of the command that is running, "" when none.</summary>
        public string CommandInProgress { get { return Host.Commands.CurrentCommand ?? ""; } }

        /// <summary>Queues text on the command line; it runs once the current command has ended.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            Host.Commands.Send(command);
        }
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentDestroyedEventArgs : EventArgs
    {
        public DocumentDestroyedEventArgs(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }
    }

    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);

    public class DocumentCollection
    {
        readonly List<Document> documents = new List<Document>();

        public Document MdiActiveDocument { get; private set; }

        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;
        public event DocumentDestroyedEventHandler DocumentDestroyed;

        /// <summary>The host opens a drawing: it becomes the current document, the previous one is closed.</summary>
        internal Document Open(Drawing drawing)
        {
            Document old = MdiActiveDocument;
            if (old != null)
            {
                DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(old));
                documents.Remove(old);
                MdiActiveDocument = null;
                DocumentDestroyed?.Invoke(this, new DocumentDestroyedEventArgs(old.Name));
            }
            Document doc = new Document(drawing);
            documents.Add(doc);
            MdiActiveDocument = doc;
            DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(doc));
            return doc;
        }
    }

    public class BeginDoubleClickEventArgs : EventArgs
    {
    }

    public delegate void BeginDoubleClickEventHandler(object sender, BeginDoubleClickEventArgs e);

    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>The user double-clicked an entity (it is the implied selection).</summary>
        public static event BeginDoubleClickEventHandler BeginDoubleClick;

        internal static void OnBeginDoubleClick()
        {
            BeginDoubleClick?.Invoke(null, new BeginDoubleClickEventArgs());
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager
        {
            get { return Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager; }
        }
    }
}
